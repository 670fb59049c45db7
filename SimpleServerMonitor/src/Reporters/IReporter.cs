using System;
using SimpleServerMonitor.Monitors;

namespace SimpleServerMonitor.Reporters
{
	/// <summary>
	/// Provides basic functionality for an event reporter.
	/// </summary>
	public interface IReporter : IDisposable
	{
		#region Properties

		/// <summary>
		/// Gets or sets whether or not this reporter is enabled.
		/// </summary>
		/// <value>True if this reporter is enabled, false if not.</value>
		bool ReporterEnabled { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Reports the specified availability event.
		/// </summary>
		/// <param name="e">The availability event.</param>
		void Report(MonitorEventArgs e);

		#endregion
	}
}
