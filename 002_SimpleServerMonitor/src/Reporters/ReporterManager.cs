using System.IO;

namespace SimpleServerMonitor.Reporters
{
	public sealed class ReporterManager
	{
		#region Static Fields

		private static readonly ReporterManager instance = new ReporterManager();

		#endregion

		#region Fields (3) 

		private IReporter emailReporter;
		private IReporter eventLogReporter;
		private IReporter logReporter;

		#endregion

		#region Constructors (1) 

		private ReporterManager()
		{
			SimpleServerMonitor.ErrorNotifier.Error += ErrorNotifier_Error;
		}

		#endregion

		#region Properties (1) 

		/// <summary>
		/// Gets the singleton reporter manager.
		/// </summary>
		/// <value>The instance.</value>
		public static ReporterManager Instance
		{
			get { return instance; }
		}

		#endregion

		private void ErrorNotifier_Error(object sender, SimpleServerMonitor.ErrorEventArgs e)
		{
			// A reporter that raises an error is switched off, and its setting too, so it stops
			// writing until turned on again.
			if (sender == logReporter)
			{
				logReporter.ReporterEnabled = false;
				MonitoringSettings.Instance.LogFile.Enabled = false;
			}
			else if (sender == eventLogReporter)
			{
				eventLogReporter.ReporterEnabled = false;
				MonitoringSettings.Instance.EventLog.Enabled = false;
			}
		}
	}
}
