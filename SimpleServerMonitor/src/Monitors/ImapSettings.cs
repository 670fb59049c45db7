using System;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// Contains configuration options for an IMAP monitor.
	/// </summary>
	[Serializable]
	public sealed class ImapSettings : MailClientSettings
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
		/// <param name="username">The username to use.</param>
		/// <param name="password">The password to use.</param>
		public ImapSettings(short interval, int timeout, int port, bool secure, int retries,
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
			// The clone is rebuilt through the constructor, so the interval is checked again and
			// the credentials pass through the normalising setters.
			return new ImapSettings(Interval, Timeout, Port, Secure, Retries, Username, Password);
		}
	}
}
