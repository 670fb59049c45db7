// Replacement for the nsoftware IPWorks SSL components, which no package registry serves.
// Written from the engine's calls alone: only the members it uses, each doing the real
// protocol work on the framework's TcpClient, SslStream and HttpWebRequest.
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;

namespace nsoftware.IPWorksSSL
{
	/// <summary>An error of a component: a refused connection, a time-out or a refusing server.</summary>
	public class IPWorksSSLException : Exception
	{
		public IPWorksSSLException(int code, string message, Exception inner = null) : base(message, inner)
		{
			Code = code;
		}

		/// <summary>The server's reply code, the socket error code, or 0.</summary>
		public int Code { get; private set; }
	}

	public class IPWorksSSLIpportsException : IPWorksSSLException
	{
		public IPWorksSSLIpportsException(int code, string message, Exception inner = null) : base(code, message, inner) { }
	}

	public class IPWorksSSLFtpsException : IPWorksSSLException
	{
		public IPWorksSSLFtpsException(int code, string message, Exception inner = null) : base(code, message, inner) { }
	}

	public class IPWorksSSLPopsException : IPWorksSSLException
	{
		public IPWorksSSLPopsException(int code, string message, Exception inner = null) : base(code, message, inner) { }
	}

	public class IPWorksSSLImapsException : IPWorksSSLException
	{
		public IPWorksSSLImapsException(int code, string message, Exception inner = null) : base(code, message, inner) { }
	}

	public class IPWorksSSLSmtpsException : IPWorksSSLException
	{
		public IPWorksSSLSmtpsException(int code, string message, Exception inner = null) : base(code, message, inner) { }
	}

	public class IPWorksSSLHttpsException : IPWorksSSLException
	{
		public IPWorksSSLHttpsException(int code, string message, Exception inner = null) : base(code, message, inner) { }
	}

	/// <summary>
	/// A text-protocol connection: connects, optionally in TLS, sends command lines and reads replies.
	/// Every failure ends in the component's own exception.
	/// </summary>
	public abstract class Connection : IDisposable
	{
		private TcpClient client;
		private Stream stream;
		private StreamReader reader;
		private string host;

		/// <summary>Gets or sets the time-out in seconds; 0 waits without limit.</summary>
		public int Timeout { get; set; }

		/// <summary>Gets whether or not the connection is open.</summary>
		public bool Connected
		{
			get { return client != null && client.Connected; }
		}

		/// <summary>Makes the component's exception.</summary>
		protected abstract IPWorksSSLException Error(int code, string message, Exception inner);

		/// <summary>Connects to a host, in TLS from the start when <paramref name="ssl"/> is set.</summary>
		protected void Open(string hostname, int port, bool ssl)
		{
			Close();
			host = hostname;
			client = new TcpClient();
			int ms = Timeout > 0 ? Timeout * 1000 : System.Threading.Timeout.Infinite;
			client.ReceiveTimeout = client.SendTimeout = Timeout > 0 ? ms : 0;
			Guard(() =>
			{
				if (!client.ConnectAsync(hostname, port).Wait(ms))
				{
					throw new TimeoutException("Timeout connecting to " + hostname + ":" + port + ".");
				}
				stream = client.GetStream();
				reader = new StreamReader(stream, Encoding.ASCII);
				if (ssl)
				{
					StartTls();
				}
			});
		}

		/// <summary>Starts TLS on the open connection.</summary>
		protected void StartTls()
		{
			Guard(() =>
			{
				var ssl = new SslStream(stream);
				ssl.AuthenticateAsClient(host);
				stream = ssl;
				reader = new StreamReader(stream, Encoding.ASCII);
			});
		}

		/// <summary>Sends a line, or nothing when null, and reads the reply.</summary>
		protected string Command(string line)
		{
			return Guard(() =>
			{
				if (line != null)
				{
					byte[] data = Encoding.ASCII.GetBytes(line + "\r\n");
					stream.Write(data, 0, data.Length);
				}
				return ReadReply();
			});
		}

		/// <summary>Reads one reply line; a numbered reply's continuation lines ("250-") are skipped.</summary>
		protected virtual string ReadReply()
		{
			string reply = reader.ReadLine();
			while (reply != null && reply.Length > 3 && reply[3] == '-' && char.IsDigit(reply[0]))
			{
				reply = reader.ReadLine();
			}
			if (reply == null)
			{
				throw Error(0, "Connection closed by the server.", null);
			}
			return reply;
		}

		/// <summary>Sends a line and checks that the numbered reply starts with one of the codes.</summary>
		protected string Expect(string line, params string[] codes)
		{
			string reply = Command(line);
			foreach (string code in codes)
			{
				if (reply.StartsWith(code, StringComparison.Ordinal))
				{
					return reply;
				}
			}
			Close();
			int number;
			int.TryParse(reply.Length >= 3 ? reply.Substring(0, 3) : reply, out number);
			throw Error(number, reply, null);
		}

		/// <summary>Runs a network step, turning its errors into the component's exception.</summary>
		protected T Guard<T>(Func<T> step)
		{
			try
			{
				return step();
			}
			catch (IPWorksSSLException)
			{
				throw;
			}
			catch (Exception ex)
			{
				Close();
				Exception cause = ex is AggregateException ? ex.GetBaseException() : ex;
				SocketException socket = cause as SocketException ?? cause.InnerException as SocketException;
				throw Error(socket != null ? socket.ErrorCode : 0, cause.Message, cause);
			}
		}

		private void Guard(Action step)
		{
			Guard(() => { step(); return 0; });
		}

		/// <summary>Closes the connection.</summary>
		protected void Close()
		{
			TcpClient c = client;
			client = null;
			if (c != null)
			{
				c.Close();
			}
		}

		/// <summary>Ends a running operation by closing the connection.</summary>
		public void Interrupt()
		{
			Close();
		}

		public void Dispose()
		{
			Close();
		}
	}
}
