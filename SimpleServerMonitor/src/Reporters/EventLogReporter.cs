/*
 * Writes a monitor event as one event log entry, and follows the shared event log settings: the
 * constructor subscribes to their change event so that their Enabled value switches the reporter,
 * and Dispose unsubscribes.
 */
using System;
using System.Diagnostics;
using SimpleServerMonitor.Monitors;

namespace SimpleServerMonitor.Reporters
{
	/// <summary>
	/// Writes failure and recovery messages to the event log source that the installer registers.
	/// </summary>
	public sealed class EventLogReporter : Reporter
	{
		private const string Source = "SSM Service";

		public EventLogReporter(bool enabled)
		{
			ReporterEnabled = enabled;
			// The shared settings hold this reporter through the handler until Dispose removes it.
			MonitoringSettings.Instance.EventLog.SettingsChanged += EventLog_SettingsChanged;
		}

		void EventLog_SettingsChanged(object sender, EventArgs e)
		{
			ReporterEnabled = MonitoringSettings.Instance.EventLog.Enabled;
		}

		protected override void DoReport(MonitorEventArgs e)
		{
			// Example: friendly name Web, host h1, IMAP-143, Failure with message Timeout gives
			// "Web (h1) IMAP-143: Failure - Timeout"; an empty message drops the dash part.
			string text = e.FriendlyName + " (" + e.Hostname + ") " + e.DisplayText + ": " + e.MessageType.ToString("G") +
				(string.IsNullOrEmpty(e.Message) ? string.Empty : " - " + e.Message);
			try
			{
				// Only Failure events become errors; a failed write goes to the error notifier
				// rather than the caller.
				EventLog.WriteEntry(Source, text,
					e.MessageType == MonitorMessageType.Failure ? EventLogEntryType.Error : EventLogEntryType.Information);
			}
			catch (Exception ex)
			{
				ErrorNotifier.NotifyError(this, "writing to the event log.", ex.Message, ex.StackTrace);
			}
		}

		protected override void Dispose(bool disposing)
		{
			MonitoringSettings.Instance.EventLog.SettingsChanged -= EventLog_SettingsChanged;
			base.Dispose(disposing);
		}
	}
}
