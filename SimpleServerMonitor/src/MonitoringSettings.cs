using System;
using SimpleServerMonitor.Monitors;
using SimpleServerMonitor.Reporters;

namespace SimpleServerMonitor
{
	/// <summary>
	/// Process-wide settings singleton exposed over Remoting; Reset swaps in fresh settings
	/// objects, so references taken earlier go stale.
	/// </summary>
	public sealed class MonitoringSettings : MarshalByRefObject, IMonitoringSettings
	{
		#region Static Fields
		private static readonly MonitoringSettings instance = new MonitoringSettings();
		#endregion

		#region Fields

		private int threadCount;
		private IEmailSettings emailSettings = new EmailSettings();
		private IReporterSettings eventLog = new Settings();
		private ILogSettings logFile = new LogSettings();
  
		#endregion

		#region Constructors

		private MonitoringSettings()
		{
			// Event log reporting starts enabled; Reset restores this same default.
			eventLog.Enabled = true;
		}
		#endregion

		#region Properties (4) 
		/// <summary>
		/// Gets the monitor settings instance.
		/// </summary>
		/// <value>The instance.</value>
		public static MonitoringSettings Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Gets or sets the number of threads available for monitoring.
		/// </summary>
		/// <value>The thread count.</value>
		public int ThreadCount
		{
			get { return threadCount; }
			set
			{
				// Zero or negative values are silently ignored and the previous count stays.
				if (value <= 0) return;
				// Capped at 25, for example 40 becomes 25, and the capped value is pushed to the
				// monitor pool.
				threadCount = (value > 25) ? 25 : value;
				MonitorPool.ThreadCount = threadCount;
			}
		}


		/// <summary>
		/// Gets the Windows system event log settings.
		/// </summary>
		/// <value>Event log settings.</value>
		public IReporterSettings EventLog
		{
			get { return eventLog; }
		}

		/// <summary>
		/// Gets the email settings.
		/// </summary>
		/// <value>The email settings.</value>
		public IEmailSettings Email
		{
			get { return emailSettings; }
		}

		/// <summary>
		/// Gets the log file settings.
		/// </summary>
		/// <value>Logging settings.</value>
		public ILogSettings LogFile
		{
			get { return logFile; }
		}

		#endregion
 
		/// <summary>
		/// Resets this instance.
		/// </summary>
		public void Reset()
		{
			// New objects replace the old ones rather than being cleared, so holders of the old
			// instances keep the old values.
			eventLog = new Settings();
			emailSettings = new EmailSettings();
			logFile = new LogSettings();
			eventLog.Enabled = true;
		}

		#region Methods (1) 
		public override Object InitializeLifetimeService()
		{
			return null;
		}
		#endregion
	} // End Class
} // End Namespace
