// Replacement for the nsoftware IPWorks SSL components (see Connection.cs): TCP port, FTP, POP3,
// IMAP and SMTP clients on Connection, and HTTP on HttpWebRequest.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace nsoftware.IPWorksSSL
{
	/// <summary>
	/// These start-mode enums have fewer members than in IPWorks SSL, which also offers
	/// sslImplicit. Their values count from zero here, so their numbers do not match the library's.
	/// </summary>
	public enum IpportsSSLStartModes { sslAutomatic, sslNone }
	public enum FtpsSSLStartModes { sslExplicit, sslNone }
	public enum PopsSSLStartModes { sslAutomatic, sslNone }
	public enum ImapsSSLStartModes { sslAutomatic, sslNone }
	public enum SmtpsSSLStartModes { sslAutomatic, sslNone }
	public enum PopsAuthMechanisms { amUserPassword }
	public enum SmtpsAuthMechanisms { amUserPassword }

	/// <summary>Connects to a TCP port; sslAutomatic starts TLS on connect.</summary>
	public class Ipports : Connection
	{
		public IpportsSSLStartModes SSLStartMode { get; set; }

		public void Connect(string host, int port)
		{
			Open(host, port, SSLStartMode == IpportsSSLStartModes.sslAutomatic);
		}

		public void Disconnect()
		{
			Close();
		}

		protected override IPWorksSSLException Error(int code, string message, Exception inner)
		{
			return new IPWorksSSLIpportsException(code, message, inner);
		}
	}

	/// <summary>Logs on to and off an FTP server; sslExplicit asks for TLS with AUTH TLS.</summary>
	public class Ftps : Connection
	{
		public string RemoteHost { get; set; }
		public int RemotePort { get; set; }
		public bool Passive { get; set; }
		public string User { get; set; }
		public string Password { get; set; }
		public FtpsSSLStartModes SSLStartMode { get; set; }

		public void Logon()
		{
			Open(RemoteHost, RemotePort, false);
			Expect(null, "220");
			if (SSLStartMode == FtpsSSLStartModes.sslExplicit)
			{
				Expect("AUTH TLS", "234");
				StartTls();
			}
			if (Expect("USER " + User, "230", "331").StartsWith("331", StringComparison.Ordinal))
			{
				Expect("PASS " + Password, "230", "202");
			}
		}

		public void Logoff()
		{
			Expect("QUIT", "221");
			Close();
		}

		public void Abort()
		{
			Close();
		}

		protected override IPWorksSSLException Error(int code, string message, Exception inner)
		{
			return new IPWorksSSLFtpsException(code, message, inner);
		}
	}

	/// <summary>Logs in to a POP3 server with USER and PASS.</summary>
	public class Pops : Connection
	{
		public string MailServer { get; set; }
		public int MailPort { get; set; }
		public string User { get; set; }
		public string Password { get; set; }
		public PopsAuthMechanisms AuthMechanism { get; set; }
		public PopsSSLStartModes SSLStartMode { get; set; }

		public void Connect()
		{
			Open(MailServer, MailPort, SSLStartMode == PopsSSLStartModes.sslAutomatic);
			Expect(null, "+OK");
			Expect("USER " + User, "+OK");
			Expect("PASS " + Password, "+OK");
		}

		public void Disconnect()
		{
			Expect("QUIT", "+OK");
			Close();
		}

		protected override IPWorksSSLException Error(int code, string message, Exception inner)
		{
			return new IPWorksSSLPopsException(code, message, inner);
		}
	}

	/// <summary>Logs in to an IMAP server with LOGIN.</summary>
	public class Imaps : Connection
	{
		private int tag;

		public string MailServer { get; set; }
		public int MailPort { get; set; }
		public string User { get; set; }
		public string Password { get; set; }
		public ImapsSSLStartModes SSLStartMode { get; set; }

		public void Connect()
		{
			Open(MailServer, MailPort, SSLStartMode == ImapsSSLStartModes.sslAutomatic);
			Expect(null, "* OK");
			Tagged("LOGIN " + Quote(User) + " " + Quote(Password));
		}

		public void Disconnect()
		{
			Tagged("LOGOUT");
			Close();
		}

		private void Tagged(string command)
		{
			string id = "a" + (++tag);
			string reply = Command(id + " " + command);
			while (reply.StartsWith("* ", StringComparison.Ordinal))
			{
				reply = Command(null);
			}
			if (!reply.StartsWith(id + " OK", StringComparison.Ordinal))
			{
				Close();
				throw Error(0, reply, null);
			}
		}

		private static string Quote(string value)
		{
			return "\"" + (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}

		protected override IPWorksSSLException Error(int code, string message, Exception inner)
		{
			return new IPWorksSSLImapsException(code, message, inner);
		}
	}

	/// <summary>Connects to an SMTP server, logs in with AUTH LOGIN when a user is set, and sends a message.</summary>
	public class Smtps : Connection
	{
		public string MailServer { get; set; }
		public int MailPort { get; set; }
		public string User { get; set; }
		public string Password { get; set; }
		public SmtpsAuthMechanisms AuthMechanism { get; set; }
		public SmtpsSSLStartModes SSLStartMode { get; set; }
		public string From { get; set; }
		public string SendTo { get; set; }
		public string Subject { get; set; }
		public string MessageText { get; set; }

		public void Connect()
		{
			Open(MailServer, MailPort, SSLStartMode == SmtpsSSLStartModes.sslAutomatic);
			Expect(null, "220");
			Expect("EHLO " + Dns.GetHostName(), "250");
			if (!string.IsNullOrEmpty(User))
			{
				Expect("AUTH LOGIN", "334");
				Expect(Convert.ToBase64String(Encoding.UTF8.GetBytes(User)), "334");
				Expect(Convert.ToBase64String(Encoding.UTF8.GetBytes(Password ?? string.Empty)), "235");
			}
		}

		/// <summary>Connects, sends the message to every address of <see cref="SendTo"/>, and disconnects.</summary>
		public void Send()
		{
			Connect();
			Expect("MAIL FROM:<" + From + ">", "250");
			foreach (string to in (SendTo ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				Expect("RCPT TO:<" + to.Trim() + ">", "250", "251");
			}
			Expect("DATA", "354");
			var message = new StringBuilder();
			message.Append("From: ").Append(From).Append("\r\nTo: ").Append(SendTo);
			message.Append("\r\nSubject: ").Append(Subject).Append("\r\nDate: ").Append(DateTime.UtcNow.ToString("r")).Append("\r\n\r\n");
			foreach (string line in (MessageText ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
			{
				message.Append(line.StartsWith(".", StringComparison.Ordinal) ? "." + line : line).Append("\r\n");
			}
			Expect(message.Append(".").ToString(), "250");
			Disconnect();
		}

		public void Disconnect()
		{
			Expect("QUIT", "221");
			Close();
		}

		protected override IPWorksSSLException Error(int code, string message, Exception inner)
		{
			return new IPWorksSSLSmtpsException(code, message, inner);
		}
	}

	/// <summary>Sends HTTP requests; an error status or a failed connection ends in <see cref="IPWorksSSLHttpsException"/>.</summary>
	public class Https : IDisposable
	{
		private HttpWebRequest request;
		private string userAgent;

		/// <summary>Gets or sets the time-out in seconds; 0 waits without limit.</summary>
		public int Timeout { get; set; }
		public string ContentType { get; set; }
		public string PostData { get; set; }

		/// <summary>Sets a configuration value given as "name=value"; UserAgent is known.</summary>
		public string Config(string setting)
		{
			int equals = setting.IndexOf('=');
			if (equals > 0 && setting.Substring(0, equals).Trim().Equals("UserAgent", StringComparison.OrdinalIgnoreCase))
			{
				userAgent = setting.Substring(equals + 1);
			}
			// Every call returns an empty string, and only UserAgent is kept. IPWorks instead
			// returns the current value when a setting is named without "=".
			return string.Empty;
		}

		public void Get(string url) { Send("GET", url); }
		public void Head(string url) { Send("HEAD", url); }
		public void Post(string url) { Send("POST", url); }
		public void Put(string url) { Send("PUT", url); }

		private void Send(string method, string url)
		{
			try
			{
				request = (HttpWebRequest)WebRequest.Create(url);
				request.Method = method;
				request.UserAgent = userAgent;
				// Timeout stays 0 unless it is set, so here a request waits without limit by
				// default. IPWorks starts at 60 seconds and treats 0 as non-blocking operation,
				// not as no limit.
				request.Timeout = request.ReadWriteTimeout = Timeout > 0 ? Timeout * 1000 : System.Threading.Timeout.Infinite;
				if (method == "POST" || method == "PUT")
				{
					byte[] body = Encoding.UTF8.GetBytes(PostData ?? string.Empty);
					request.ContentType = ContentType;
					request.ContentLength = body.Length;
					using (Stream s = request.GetRequestStream())
					{
						s.Write(body, 0, body.Length);
					}
				}
				using (var response = (HttpWebResponse)request.GetResponse())
				using (var reader = new StreamReader(response.GetResponseStream()))
				{
					// The body is read and discarded, so this stub keeps no response data. IPWorks
					// makes it available as TransferredData.
					reader.ReadToEnd();
				}
			}
			catch (WebException ex)
			{
				var response = ex.Response as HttpWebResponse;
				if (response != null)
				{
					int status = (int)response.StatusCode;
					response.Close();
					throw new IPWorksSSLHttpsException(status, status + " " + response.StatusDescription, ex);
				}
				throw new IPWorksSSLHttpsException((int)ex.Status, ex.Message, ex);
			}
			catch (Exception ex)
			{
				throw new IPWorksSSLHttpsException(0, ex.Message, ex);
			}
		}

		/// <summary>Ends a running request.</summary>
		public void Interrupt()
		{
			HttpWebRequest r = request;
			if (r != null)
			{
				r.Abort();
			}
		}

		public void Dispose()
		{
			Interrupt();
		}
	}
}
