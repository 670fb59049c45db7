/*
 * Builds a diagnostic report and posts it as a URL-encoded form to the error URL held in the
 * project resources. The constructor takes a snapshot of the OS, user, machine, first resolved IP
 * address, loaded assemblies, running processes and the formatted exception chain. Send can then
 * be called to transmit that snapshot. It returns true only when the server's whole reply,
 * trimmed, is "1".
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web;
using SimpleServerMonitor.Properties;

namespace SimpleServerMonitor
{
	/// <summary>
	/// Sends an error report to the development site.
	/// </summary>
	public sealed class ErrorReport
	{
		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="email">The senders email address (optional).</param>
		/// <param name="comments">Comments from the user (optional).</param>
		/// <param name="exp">The exception (optional).</param>
		public ErrorReport(string email, string comments, Exception exp)
		{
			this.email = email;
			this.comments = comments;

			// Seeding the builder with a newline makes the info text start on its own line.
			StringBuilder builder = new StringBuilder(Environment.NewLine);

			builder.Append("OS: ").Append(Environment.OSVersion.VersionString).Append(
				Environment.NewLine);
			builder.Append("Username: ").Append(Environment.UserName).Append(Environment.NewLine);
			builder.Append("MachineName: ").Append(Environment.MachineName).Append(
				Environment.NewLine);
			// The first address the machine name resolves to is used; if resolution throws, the
			// exception escapes the constructor.
			builder.Append("IPAddress: ").Append(
				Dns.GetHostEntry(Environment.MachineName).AddressList[0].ToString()).Append(
					Environment.NewLine);
			builder.Append("Assemblies:").Append(Environment.NewLine);

			foreach (Assembly element in AppDomain.CurrentDomain.GetAssemblies())
			{
				builder.AppendFormat("   {0}, {1}" + Environment.NewLine, element.GetName().Name,
				                     element.GetName().Version);
			}

			builder.Append("Running Processes: ").Append(Environment.NewLine);
			Process[] processes = Process.GetProcesses();
			foreach (Process p in processes)
			{
				builder.Append("   ").Append(p.ProcessName).Append(Environment.NewLine);
			}

			machineInformation = builder.ToString();

			// Runs last; with a null exception the field stays null, so Send leaves out the
			// exception field.
			SetException(exp);
		}

		#endregion

		#region Methods

		/// <summary>Sends the report to the server.</summary>
		/// <returns>Whether or not it was successful.</returns>
		public bool Send()
		{
			HttpWebRequest request = (HttpWebRequest) HttpWebRequest.Create(Resources.ErrorUrl);
			request.Referer = Resources.ErrorUrl;
			request.Method = "POST";
			request.ContentType = "application/x-www-form-urlencoded";

			// build post string
			StringBuilder builder = new StringBuilder();
			builder.Append("subject=").Append(HttpUtility.UrlEncode("bug report"));
			// Email, comments and exception are sent only when non-empty, while subject, info,
			// replyemail and url are always sent.
			if (!string.IsNullOrEmpty(email))
			{
				builder.Append("&email=").Append(HttpUtility.UrlEncode(email));
			}

			if (!string.IsNullOrEmpty(comments))
			{
				builder.Append("&comments=").Append(HttpUtility.UrlEncode(comments));
			}

			if (!string.IsNullOrEmpty(exception))
			{
				builder.Append("&exception=").Append(HttpUtility.UrlEncode(exception));
			}

			builder.Append("&info=").Append(HttpUtility.UrlEncode(machineInformation));
			builder.Append("&replyemail=").Append(HttpUtility.UrlEncode(Resources.ReplyEmail));
			builder.Append("&url=success.txt");

			// write the data
			ASCIIEncoding encoding = new ASCIIEncoding();
			// UrlEncode output is plain ASCII, so ASCII bytes carry the form unchanged.
			byte[] post = encoding.GetBytes(builder.ToString());

			// ContentLength must equal the byte count and must be set before the request stream is
			// opened.
			request.ContentLength = post.Length;
			using (Stream newStream = request.GetRequestStream())
			{
				newStream.Write(post, 0, post.Length);
			}

			// get response
			HttpWebResponse response = (HttpWebResponse) request.GetResponse();
			Stream data = response.GetResponseStream();
			Encoding encode = Encoding.GetEncoding("utf-8");
			StreamReader sr = new StreamReader(data, encode);

			// read response
			char[] chars = new char[256];
			StringBuilder html = new StringBuilder();
			try
			{
				// Reads in 256-character chunks until Read returns 0 at the end of the stream.
				int count = sr.Read(chars, 0, 256);
				while (count > 0)
				{
					html.Append(chars, 0, count);
					count = sr.Read(chars, 0, 256);
				}
			}
			finally
			{
				// The finally block closes the response and the reader even if reading throws.
				response.Close();
				sr.Close();
			}

			string content = html.ToString();
			// Trim lets a reply of "1\r\n" count as success; any other body returns false, and
			// network errors propagate instead.
			if (content.Trim().Equals("1"))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion

		#region Utility

		private void SetException(Exception exp)
		{
			if (exp == null)
				return;

			StringBuilder builder = new StringBuilder();

			builder.Append(Environment.NewLine);
			builder.Append(exp.Message).Append(Environment.NewLine);
			builder.Append(exp.StackTrace).Append(Environment.NewLine);

			// Walks from the outermost inner exception to the innermost, giving each one a header,
			// its message and its stack trace.
			Exception innerEx = exp.InnerException;
			while (innerEx != null)
			{
				builder.Append(Environment.NewLine).Append("Inner Exception: ").Append(
					Environment.NewLine);
				builder.Append(innerEx.Message).Append(Environment.NewLine);
				builder.Append(innerEx.StackTrace).Append(Environment.NewLine);

				innerEx = innerEx.InnerException;
			}
			builder.Append(Environment.NewLine);

			exception = builder.ToString();
		}

		#endregion

		#region Member Variables

		private readonly string email;
		private readonly string comments;
		/// <summary>
		/// This field is not readonly because SetException assigns it outside the constructor.
		/// </summary>
		private string exception;
		private readonly string machineInformation;

		#endregion
	}
}
