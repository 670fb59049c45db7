using System;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// Contains configuration options for an FTP monitor.
	/// </summary>
	[Serializable]
	public sealed class FtpSettings : MonitorSettings
	{
		#region Member Variables

		private bool anonymous;
		private bool passive;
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
		/// <param name="anonymous">Whether or not to log in with an anonymous account. If true, the username and password are ignored.</param>
		/// <param name="username">The username to log in with.</param>
		/// <param name="password">The password to log in with.</param>
		/// <param name="passive">Whether or not to use passive mode transfer.</param>
		public FtpSettings(short interval, int timeout, int port, bool secure, int retries,
		                   bool anonymous, string username, string password, bool passive)
			: base(interval, timeout, port, secure, retries)
		{
			this.anonymous = anonymous;
			// The properties are used instead of the fields so that a null username or password is
			// stored as an empty string.
			Username = username;
			Password = password;
			this.passive = passive;
		}

		#endregion

		#region Properties

		/// <summary>Gets or sets whether or not to log in anonymously.</summary>
		public bool Anonymous
		{
			get { return anonymous; }
			set { anonymous = value; }
		}

		/// <summary>Gets or sets the username to use during this monitor.</summary>
		public string Username
		{
			get { return username; }
			set
			{
				// Null and empty both become an empty string, so the getter never returns null
				// once set.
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

		/// <summary>Gets or sets the password to use during this monitor.</summary>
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

		/// <summary>Gets or sets whether or not to use passive transfer.</summary>
		public bool Passive
		{
			get { return passive; }
			set { passive = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Creates a clone of this instance.
		/// </summary>
		/// <returns>Clone of this instance.</returns>
		public override MonitorSettings Clone()
		{
			// The fields passed here have already been normalised to non-null values by the
			// setters.
			return new FtpSettings(Interval, Timeout, Port, Secure, Retries, anonymous, username,
			                       password, passive);
		}

		#endregion
	}
}
