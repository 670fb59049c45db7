using System;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// This is the abstract base of all Monitor setting classes.
	/// </summary>
	[Serializable]
	public abstract class MonitorSettings : ICloneable
	{
		#region Member Variables

		private short interval;
		private int port;
		private int retries;
		private bool secure;
		private int timeout;

		#endregion

		#region Methods

		/// <summary>
		/// Creates a clone of this instance.
		/// </summary>
		/// <returns>Clone of this instance.</returns>
		public abstract MonitorSettings Clone();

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
		protected MonitorSettings(short interval, int timeout, int port, bool secure,
		                          int retries)
		{
			// The constructor throws on an interval outside 1 to 1440, while the Interval setter
			// silently ignores such a value, so invalid input fails loudly only at construction.
			if (interval < 1 || interval > 1440)
			{
				throw new ArgumentException("Time interval must be between 1 and 1440.", "interval");
			}

			this.interval = interval;
			this.timeout = timeout;
			this.port = port;
			this.secure = secure;
			this.retries = retries;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the time interval of this monitor.
		/// </summary>
		/// <value>
		/// The time interval of this monitor. Must be a positive number less than 1441. Any
		/// value outside of this range is simply rejected.
		/// </value>
		public short Interval
		{
			get { return interval; }

			set
			{
				// Out-of-range values leave the current interval unchanged rather than throwing,
				// so a caller cannot tell from the setter that its value was dropped.
				if (value > 0 && value < 1441)
				{
					interval = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the port to use on the target host.
		/// </summary>
		/// <value>
		/// The port of the target host. Must be a value between 1 and 65535, otherwise
		/// it is simply rejected.
		/// </value>
		public int Port
		{
			get { return port; }
			set
			{
				// A port outside 1 to 65535 keeps the previous port. The constructor does not pass
				// through this check, so any port value given there is stored as is.
				if (value > 0 && value < 65536)
				{
					port = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets whether or not to use a secure connection.
		/// </summary>
		/// <value>
		/// True if this is to be a secure connection, false if not.
		/// </value>
		public bool Secure
		{
			get { return secure; }
			set { secure = value; }
		}

		/// <summary>
		/// Gets or sets the timeout for this monitor is seconds.
		/// </summary>
		/// <value>The timeout for this monitor.</value>
		/// <remarks>
		/// <note type="note">Time is measured in seconds.</note>
		/// </remarks>
		public int Timeout
		{
			get { return timeout; }
			// No range check is applied here, so zero or negative timeouts are stored as given.
			set { timeout = value; }
		}

		/// <summary>
		/// Gets or sets the retry value of the monitor.
		/// </summary>
		/// <value>
		/// The retry value of the monitor. Must be a value of zero or greater. Any value outside
		/// of this range is simply rejected.
		/// </value>
		public int Retries {
			get { return retries; }
			set {
				// A negative retry count is ignored and the old value is kept. Zero is accepted.
				if (value >= 0) {
					retries = value;
				}
			}
		}

		#endregion

		#region ICloneable Members

		object ICloneable.Clone() {
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
