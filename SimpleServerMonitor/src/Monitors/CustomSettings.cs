using System;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// Contains configuration options for a custom monitor.
	/// </summary>
	[Serializable]
	public sealed class CustomSettings : MonitorSettings
	{
		#region Member Variables

		private string name;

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
		/// <param name="name">The name of the script or executable to call.</param>
		public CustomSettings(short interval, int timeout, int port, bool secure, int retries,
		                      string name)
			: base(interval, timeout, port, secure, retries)
		{
			// Assigning through Name makes a null name become an empty string.
			Name = name;
		}

		#endregion

		#region Properties

		/// <summary>Gets or sets the name to the script or executable to call.</summary>
		public string Name
		{
			get { return name; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					name = string.Empty;
				}
				else
				{
					name = value;
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Creates a clone of this instance.
		/// </summary>
		/// <returns>Clone of this instance.</returns>
		public override MonitorSettings Clone()
		{
			// The clone goes back through the base constructor, so an interval outside 1 to 1440
			// throws here as well.
			return new CustomSettings(Interval, Timeout, Port, Secure, Retries, name);
		}

		#endregion
	}
}
