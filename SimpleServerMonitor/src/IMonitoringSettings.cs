using SimpleServerMonitor.Reporters;

namespace SimpleServerMonitor
{
	/// <summary>
	/// Stores configuration options for the monitoring engine.
	/// </summary>
	public interface IMonitoringSettings
	{
		#region Properties

		/// <summary>
		/// Gets or sets the number of threads to use in the thread pool.
		/// </summary>
		/// <value>The number of threads to use in the thread pool.</value>
		int ThreadCount { get; set; }

		/// <summary>
		/// Gets the event log reporter settings.
		/// </summary>
		/// <value>The event log reporter settings.</value>
		IReporterSettings EventLog { get; }

		/// <summary>
		/// Gets the email reporter settings.
		/// </summary>
		/// <value>The email reporter settings.</value>
		IEmailSettings Email { get; }

		/// <summary>
		/// Gets the log file reporter settings.
		/// </summary>
		/// <value>The log file reporter settings.</value>
		ILogSettings LogFile { get; }

		#endregion
	}
}
