using System;
using SimpleServerMonitor.Monitors;

namespace SimpleServerMonitor.Reporters
{
	/// <summary>
	/// The abstract base of the reporters: reports an event while enabled.
	/// </summary>
	public abstract class Reporter : IReporter
	{
		#region Fields

		private bool reporterEnabled = true;

		#endregion

		#region Properties

		/// <summary>Gets or sets whether or not this reporter is enabled.</summary>
		public bool ReporterEnabled
		{
			get { return reporterEnabled; }
			set { reporterEnabled = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Reports the specified availability event while the reporter is enabled.
		/// </summary>
		/// <param name="e">The availability event.</param>
		public void Report(MonitorEventArgs e)
		{
			if (reporterEnabled)
			{
				DoReport(e);
			}
		}

		/// <summary>
		/// Issues a single notification.
		/// </summary>
		/// <param name="e">The availability event.</param>
		protected abstract void DoReport(MonitorEventArgs e);

		/// <summary>
		/// Releases the resources of the reporter.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the resources of the reporter.
		/// </summary>
		/// <param name="disposing">Whether or not managed resources are released.</param>
		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion
	}
}
