using System;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>Stores the configuration options for a ping monitor.</summary>
	[Serializable]
	public sealed class PingSettings : MonitorSettings
	{
		#region Member Variables

		private int packetSize;

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="interval">The time interval for this monitor.</param>
		/// <param name="timeout">The timeout for this ping.</param>
		/// <param name="retries">Flag to indicate how many times to retry before a failure is registered.</param>
		/// <param name="packetSize">The size of the ping datagram to send.</param>
		public PingSettings(short interval, int timeout, int retries,
		                    int packetSize)
			: base(interval, timeout, 7, false, retries)
		{
			this.packetSize = packetSize;
		}

		#endregion

		#region Properties

		/// <summary>Gets or sets the size of the packet to use for the ping.</summary>
		public int PacketSize
		{
			get { return packetSize; }
			set { packetSize = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Creates a clone of this instance.
		/// </summary>
		/// <returns>Clone of this instance.</returns>
		public override MonitorSettings Clone()
		{
			// The clone is built from the property values, so it goes back through the base
			// constructor's interval check. It gets a fixed port again, so a Port changed later
			// through the setter is not carried over.
			return new PingSettings(Interval, Timeout, Retries, packetSize);
		}

		#endregion
	}
}
