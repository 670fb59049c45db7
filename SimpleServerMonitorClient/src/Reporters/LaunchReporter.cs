/*
 * Runs a configured external command for each monitor event. DoReport fills the %HOSTNAME%,
 * %LOCATION%, %MONITORTYPE% and %MONITORDETAILS% placeholders in the options string with event
 * values. It then starts the command either directly or through cmd.exe /k; in the shell case,
 * ShellValue first strips shell-special characters from each inserted value.
 */
using System;
using System.Diagnostics;
using System.Text;
using SimpleServerMonitor.Monitors;

namespace SimpleServerMonitor.Client.Reporters {
	internal sealed class LaunchReporter : SimpleServerMonitor.Reporters.Reporter {
		#region Fields
		private string command;
		private string options;
		private bool useShell;
		#endregion

		#region Constructors
		public LaunchReporter(string command, string options, bool useShell) {
			this.command = command;
			this.options = options;
			this.useShell = useShell;
		}
		#endregion

		protected override void DoReport(SimpleServerMonitor.Monitors.MonitorEventArgs e) {
			// A null event value makes Replace remove the placeholder entirely.
			string opt = options.Replace("%HOSTNAME%", ShellValue(e.Hostname));
			opt = opt.Replace("%LOCATION%", ShellValue(e.Location));
			opt = opt.Replace("%MONITORTYPE%", ShellValue(e.Service));
			opt = opt.Replace("%MONITORDETAILS%", ShellValue(e.DisplayText));
			ProcessStartInfo info;

			if(useShell) {
				// /k leaves the console window open after the command finishes; the command text
				// itself is inserted without filtering.
				info = new System.Diagnostics.ProcessStartInfo(
					Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\cmd.exe", "/k " + command + " " + opt);
			} else {
				info = new System.Diagnostics.ProcessStartInfo(
					command, opt);
			}
			Process proc = new Process();
			proc.StartInfo = info;
		
			try {
				proc.Start();
			} catch(Exception ex) {
				// Start failures, such as a missing executable, are reported through ErrorNotifier
				// instead of being thrown.
				ErrorNotifier.NotifyError(this, "running command. Check your settings.", ex.Message, ex.StackTrace);
			} finally {
				// Dispose frees only this Process object; the started program keeps running.
				proc.Dispose();
			}
		}

		// Values placed on a cmd.exe command line must not carry characters the shell interprets
		private string ShellValue(string value) {
			// Without the shell, values pass through unchanged; under the shell, for example,
			// a&b|c becomes abc.
			if(value == null || !useShell) {
				return value;
			}
			StringBuilder sb = new StringBuilder(value.Length);
			foreach(char c in value) {
				if("&|<>^\"%\r\n".IndexOf(c) < 0) {
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
	}
}
