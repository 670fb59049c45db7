using System;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>Base class for mail client settings, essentially POP and IMAP.</summary>
	[Serializable]
	public abstract class MailClientSettings : MonitorSettings
	{
		#region Member Variables

		private string password;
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
		/// <param name="username">The username to use with this monitor.</param>
		/// <param name="password">The password to use with this monitor.</param>
		protected MailClientSettings(short interval, int timeout, int port, bool secure,
		                             int retries, string username, string password)
			: base(interval, timeout, port, secure, retries)
		{
			// The properties are used so that null credentials are stored as empty strings for
			// both POP and IMAP.
			Username = username;
			Password = password;
		}

		#endregion

		#region Properties

		/// <summary>Gets or sets the username to use.</summary>
		public string Username
		{
			get { return username; }
			set
			{
				// Null and empty both become an empty string, so the username is never null after
				// construction.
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

		/// <summary>Gets or sets the password to use.</summary>
		public string Password
		{
			get { return password; }
			set
			{
				// Null and empty both become an empty string, so the password is never null after
				// construction.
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

		#endregion
	}

	/// <summary>Contains configuration options for a POP monitor.</summary>
	[Serializable]
	public sealed class PopSettings : MailClientSettings
	{
		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="interval">The time interval for this monitor.</param>
		/// <param name="timeout">The timeout for a single response.</param>
		/// <param name="port">The port to reach on the target host.</param>
		/// <param name="secure">Flag to indicate whether or not to use SSL, TLS, TLS...</param>
		/// <param name="retries">Flag to indicate how many times to retry before a failure is registered.</param>
		/// <param name="username">The username to use with this monitor.</param>
		/// <param name="password">The password to use with this monitor.</param>
		public PopSettings(short interval, int timeout, int port, bool secure, int retries,
		                   string username, string password)
			: base(interval, timeout, port, secure, retries, username, password)
		{
		}

		#endregion

		/// <summary>
		/// Creates a clone of this instance.
		/// </summary>
		/// <returns>Clone of this instance.</returns>
		public override MonitorSettings Clone()
		{
			// Username and Password are already non-null, so the clone gets the same empty-string
			// values.
			return new PopSettings(Interval, Timeout, Port, Secure, Retries, Username, Password);
		}
	}
}
