using System;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// Contains configuration options for an SMTP monitor.
	/// </summary>
	[Serializable]
	public sealed class SmtpSettings : MonitorSettings
	{
		#region Member Variables

		private bool authRequired;
		private string emailFrom;
		private string emailTo;
		private string password;
		private bool sendMessage;
		private string username;

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="interval">The time interval for this monitor.</param>
		/// <param name="timeout">The timeout for a single response.</param>
		/// <param name="port">The port to reach on the target host.</param>
		/// <param name="secure">Flag to indicate whether or not to use SSL, TLS, TLS...</param>
		/// <param name="retries">Flag to indicate how many times to retry before a failure is registered.</param>
		/// <param name="authRequired">Whether or not authentication is required.</param>
		/// <param name="username">The username to use with this monitor..</param>
		/// <param name="password">The password to use with this monitor..</param>
		/// <param name="sendMessage">Whether or not to attempt sending an e-mail messaeg.</param>
		/// <param name="emailTo">The e-mail address to send mail to.</param>
		/// <param name="emailFrom">The e-mail address to send mail from..</param>
		public SmtpSettings(short interval, int timeout, int port, bool secure, int retries,
		                    bool authRequired, string username, string password, bool sendMessage, string emailTo,
		                    string emailFrom)
			: base(interval, timeout, port, secure, retries)
		{
			this.authRequired = authRequired;
			// The constructor writes the fields directly instead of using the setters, so null
			// values given here stay null until a setter is used.
			this.username = username;
			this.password = password;
			this.sendMessage = sendMessage;
			this.emailTo = emailTo;
			this.emailFrom = emailFrom;
		}

		#endregion

		#region Properties

		/// <summary>Gets or sets the username to use in this monitor.</summary>
		public string Username
		{
			get { return username; }
			set
			{
				// Through the setter, null and empty both become an empty string.
				if (string.IsNullOrEmpty(value))
				{
					username = string.Empty;
				}
				else
				{
					username = value;
				}
			}
		}

		/// <summary>Gets or sets the password to use in this monitor.</summary>
		public string Password
		{
			get { return password; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					password = string.Empty;
				}
				else
				{
					password = value;
				}
			}
		}

		/// <summary>Gets or sets whether or not to attempt to send an e-mail message when this monitor runs.</summary>
		public bool SendMessage
		{
			get { return sendMessage; }
			set { sendMessage = value; }
		}

		/// <summary>Gets or sets the e-mail address to send a message to.</summary>
		public string EmailTo
		{
			get { return emailTo; }
			set
			{
				// Through the setter, an empty recipient is stored as an empty string rather than
				// null.
				if (string.IsNullOrEmpty(value))
				{
					emailTo = string.Empty;
				}
				else
				{
					emailTo = value;
				}
			}
		}

		/// <summary>Gets or sets the e-mail address to send a message from.</summary>
		public string EmailFrom
		{
			get { return emailFrom; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					emailFrom = string.Empty;
				}
				else
				{
					emailFrom = value;
				}
			}
		}

		/// <summary>Gets or sets whether or not authentication if required.</summary>
		public bool AuthRequired
		{
			get { return authRequired; }
			set { authRequired = value; }
		}

		#endregion

		/// <summary>
		/// Creates a clone of this instance.
		/// </summary>
		/// <returns>Clone of this instance.</returns>
		public override MonitorSettings Clone()
		{
			// The raw fields are passed to the constructor, so null values are cloned as null.
			return new SmtpSettings(Interval, Timeout, Port, Secure, Retries, authRequired, username,
			                        password, sendMessage, emailTo, emailFrom);
		}
	}
}
