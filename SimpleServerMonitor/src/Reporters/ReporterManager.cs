/*
 * Keeps one shared set of e-mail, log file and event log reporters built from the monitoring
 * settings, and routes each monitor event to them. RegisterReporters disposes the old set before
 * building the new one, and UnregisterReporters disposes and clears it; both lock the instance.
 * Report copies the references under that lock and calls the reporters outside it. When the log
 * file or event log reporter raises an error, it is disabled along with its setting, so a later
 * registration builds it disabled.
 */
using SimpleServerMonitor.Monitors;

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
			// The handler stays subscribed for the singleton's lifetime and matches the sender
			// against whichever reporters are current.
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

		/// <summary>
		/// Creates the e-mail, log file and event log reporters from the monitoring settings.
		/// </summary>
		public void RegisterReporters()
		{
			IMonitoringSettings settings = MonitoringSettings.Instance;
			lock (this)
			{
				// Disposes any previous reporters first, so calling this twice never leaves the
				// old set alive; the nested lock on the same object is reentrant.
				UnregisterReporters();
				IEmailSettings email = settings.Email;
				emailReporter = new EmailReporter(email.Hostname, email.Port, email.EmailTo, email.EmailFrom,
					email.Authenticate, email.Username, email.Password, email.Secure, email.FailureSubject,
					email.RecoverySubject, email.FailureBody, email.RecoveryBody);
				emailReporter.ReporterEnabled = email.Enabled;
				logReporter = new LogFileReporter(settings.LogFile.Directory, settings.LogFile.Enabled);
				eventLogReporter = new EventLogReporter(settings.EventLog.Enabled);
			}
		}

		/// <summary>
		/// Disposes the reporters.
		/// </summary>
		public void UnregisterReporters()
		{
			lock (this)
			{
				foreach (IReporter reporter in new[] { emailReporter, logReporter, eventLogReporter })
				{
					if (reporter != null)
					{
						reporter.Dispose();
					}
				}
				emailReporter = logReporter = eventLogReporter = null;
			}
		}

		/// <summary>
		/// Passes a monitor event on: every event to the log file, failures and recoveries to
		/// e-mail and the event log.
		/// </summary>
		internal void Report(MonitorEventArgs e)
		{
			// Taking local copies under the lock keeps a concurrent unregister from nulling a
			// field between its null check and the call.
			IReporter log, email, eventLog;
			lock (this)
			{
				log = logReporter;
				email = emailReporter;
				eventLog = eventLogReporter;
			}
			if (log != null)
			{
				log.Report(e);
			}
			// A Failure or Recovery reaches all three reporters; any other message type reaches
			// only the log file.
			if (e.MessageType != MonitorMessageType.Failure && e.MessageType != MonitorMessageType.Recovery)
			{
				return;
			}
			if (email != null)
			{
				email.Report(e);
			}
			if (eventLog != null)
			{
				eventLog.Report(e);
			}
		}

		private void ErrorNotifier_Error(object sender, SimpleServerMonitor.ErrorEventArgs e)
		{
			// This is a reference comparison, so errors from the e-mail reporter, or from a
			// reporter already replaced, change nothing.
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
