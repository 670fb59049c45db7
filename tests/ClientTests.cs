/*
 * Drives the client's dialogs, log grid, charts, event monitor and main window in-process, and
 * checks what they accept, refuse and show. A static constructor points the Program globals at the
 * local singletons before any test builds a form. The Field and Click helpers reach private
 * controls by reflection, so a test can type into boxes and press buttons as a user would. Tests
 * that add servers to ServerManager.Instance remove them in finally blocks, because that singleton
 * and MonitoringSettings.Instance outlive each test. The last test swaps Program.manager for an
 * IPC proxy and restores the local manager afterwards.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SimpleServerMonitor.Client;
using SimpleServerMonitor.Client.Dialogs;
using SimpleServerMonitor.Client.Dialogs.Monitors;
using SimpleServerMonitor.Monitors;
using SimpleServerMonitor.Reporters;
using Xunit;

namespace SimpleServerMonitor.Tests
{
	public class ClientTests
	{
		/// <summary>
		/// Runs once, before the first test in this class. Forms read Program.manager,
		/// Program.settings and Program.eventMonitor, so these must be set before any dialog or
		/// MainForm is constructed.
		/// </summary>
		static ClientTests()
		{
			Program.manager = ServerManager.Instance;
			Program.settings = MonitoringSettings.Instance;
			Program.eventMonitor = new LocalEventMonitor();
		}

		/// <summary>
		/// Reads a field, public or private, by name from the owner's runtime type. An unknown name
		/// makes GetField return null, so GetValue then throws NullReferenceException and the test
		/// fails at that point.
		/// </summary>
		internal static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
		}

		/// <summary>
		/// Presses a button held in a private field, then pumps the message queue so that handlers
		/// and validation started by the click have run before the caller asserts.
		/// </summary>
		private static void Click(Form form, string button)
		{
			Field<Button>(form, button).PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// Builds an event for server id 0 named "Web" at "web.test" in "lab"; only the monitor id,
		/// message type, message text and response time vary between callers.
		/// </summary>
		private static MonitorEventArgs Event(int monitor, MonitorMessageType type, string message, long response)
		{
			return new MonitorEventArgs(0, monitor, "web.test", "Web", "lab", 80, "HTTP", "Http", message, response, type);
		}

		[Fact]
		public void MonitorDialogRefusesABadIntervalAndKeepsAGoodOne()
		{
			// Interval 15 is the value that the refused attempt must leave untouched.
			var settings = new PingSettings(15, 3000, 1, 64);
			using (var dialog = new PingDialog(new Server("host.test", "", "", "", true, false, ""), settings, true, new HelpProvider()))
			{
				dialog.Show();
				TextEdit interval = Field<TextEdit>(dialog, "interval");
				// 0 lies below the 1 to 1440 range, so OK must set the error text, leave
				// settings.Interval at 15 and keep the dialog open.
				interval.Text = "0";
				Click(dialog, "okButton");
				Assert.Equal("The interval must be between 1 and 1440 minutes.", interval.ErrorText);
				Assert.Equal(15, settings.Interval);
				Assert.True(dialog.Visible);

				// A value in range clears the error and is written to the settings, and the
				// unchecked box must come back as MonitorEnabled false.
				interval.Text = "5";
				Field<CheckEdit>(dialog, "monitorEnabled").Checked = false;
				Click(dialog, "okButton");
				Assert.Equal("", interval.ErrorText);
				Assert.Equal(5, settings.Interval);
				Assert.Equal(DialogResult.OK, dialog.DialogResult);
				Assert.False(dialog.MonitorEnabled);
			}
		}

		[Fact]
		public void SecureMonitorKeepsItsPortAndMailTestNeedsAddresses()
		{
			var server = new Server("host.test", "", "", "", true, false, "");
			// The settings pass port 8443 with the secure flag set; the port box must show 8443 as
			// stored.
			using (var dialog = new HttpDialog(server, new HttpSettings(15, 3000, 8443, true, 1, HttpMethod.Get, ""), true, new HelpProvider()))
			{
				Assert.Equal("8443", Field<TextEdit>(dialog, "port").Text);
			}
			var settings = new SmtpSettings(15, 3000, 25, false, 1, false, "", "", false, "", "");
			using (var dialog = new SmtpDialog(server, settings, true, new HelpProvider()))
			{
				dialog.Show();
				// Sending mail is switched on while the recipient and sender stay empty, so OK
				// must be refused and SendMessage must stay false.
				Field<CheckEdit>(dialog, "sendEmail").Checked = true;
				Click(dialog, "okButton");
				Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
				Assert.False(settings.SendMessage);
			}
		}

		[Fact]
		public void AlertSettingsRefuseEmailWithoutServerOrAMissingSoundAndSaveGoodValues()
		{
			// Seeds the shared email settings with no SMTP host, secure on and port 2465, which
			// the dialog must show unchanged in its port box.
			MonitoringSettings.Instance.Email.Hostname = "";
			MonitoringSettings.Instance.Email.Secure = true;
			MonitoringSettings.Instance.Email.Port = 2465;
			using (var dialog = new AlertSettingsDialog(MonitoringSettings.Instance, new HelpProvider()))
			{
				dialog.Show();
				Assert.Equal("2465", Field<TextEdit>(dialog, "smtpPort").Text);
				// First attempt: email alerts on, with addresses, port and timeout filled but no
				// server. OK must fail on the smtpServer box and leave email alerts disabled.
				Field<CheckEdit>(dialog, "enableEmailAlert").Checked = true;
				Field<TextEdit>(dialog, "emailTo").Text = "ops@test";
				Field<TextEdit>(dialog, "emailFrom").Text = "ssm@test";
				Field<TextEdit>(dialog, "smtpPort").Text = "2525";
				Field<TextEdit>(dialog, "timeout").Text = "45";
				Click(dialog, "okButton");
				Assert.Equal("The hostname or IP address of the SMTP server is required.", Field<TextEdit>(dialog, "smtpServer").ErrorText);
				Assert.False(((IReporterSettings)MonitoringSettings.Instance.Email).Enabled);

				// Second attempt: the server is filled, but sound alerts point at a file that does
				// not exist, so OK fails again with an error on the sound file box.
				Field<TextEdit>(dialog, "smtpServer").Text = "mail.test";
				Field<TextEdit>(dialog, "soundFile").Text = "/no/such/alert.wav";
				Field<CheckEdit>(dialog, "enableSoundAlert").Checked = true;
				Click(dialog, "okButton");
				Assert.NotEqual("", Field<TextEdit>(dialog, "soundFile").ErrorText);
				Assert.False(((IReporterSettings)MonitoringSettings.Instance.Email).Enabled);

				// Third attempt: with sound alerts off every field is valid, and OK closes the
				// dialog.
				Field<CheckEdit>(dialog, "enableSoundAlert").Checked = false;
				Click(dialog, "okButton");
				Assert.Equal(DialogResult.OK, dialog.DialogResult);
			}
			// The accepted dialog wrote the host, port 2525, both addresses and the enabled flag
			// into MonitoringSettings.Instance.Email. It also wrote the 45 typed into the timeout
			// box into the client's PopUp_Timeout setting. Email alerts are switched back off at
			// the end because the singleton outlives this test.
			IEmailSettings email = MonitoringSettings.Instance.Email;
			Assert.Equal(new object[] { "mail.test", 2525, "ops@test", "ssm@test", true },
				new object[] { email.Hostname, email.Port, email.EmailTo, email.EmailFrom, ((IReporterSettings)email).Enabled });
			Assert.Equal(45, Client.Properties.Settings.Default.PopUp_Timeout);
			((IReporterSettings)email).Enabled = false;
		}

		[Fact]
		public void LogGridShowsAFailureAsARedRow()
		{
			using (var form = new Form())
			{
				// Feeds one success and one failure straight into the log control, then pumps
				// messages so the grid holds both rows.
				var log = new MonitorLog();
				form.Controls.Add(log);
				form.Show();
				log.Report(Event(0, MonitorMessageType.Success, "Response time: 12", 12));
				log.Report(Event(0, MonitorMessageType.Failure, "refused", 0));
				Application.DoEvents();
				DataGridView grid = Field<DevExpress.XtraGrid.GridControl>(log, "logGrid");
				Assert.Equal(2, grid.Rows.Count);
				// The success row's message gains "ms." after the response time, so "Response
				// time: 12" becomes "Response time: 12ms.". Only the failure row, whose first cell
				// reads "Failure", is painted red.
				Assert.Equal("Response time: 12ms.", grid.Rows[0].Cells[4].Value);
				Assert.NotEqual(Color.Red, grid.Rows[0].DefaultCellStyle.BackColor);
				Assert.Equal("Failure", grid.Rows[1].Cells[0].Value);
				Assert.Equal(Color.Red, grid.Rows[1].DefaultCellStyle.BackColor);
			}
		}

		[Fact]
		public void ChartTakesSuccessEventsAsPointsAndTurnsRedOnFailure()
		{
			// The server and monitor are real entries in the shared manager, which gives the chart
			// a monitor id and the friendly name "Web" for its title. The finally block removes
			// the server again.
			IServer server = ServerManager.Instance.CreateServer(new ServerSettings("web.test", "", "", "Web", false, ""), false);
			try
			{
				IMonitor monitor = ServerManager.Instance.CreateMonitor(server.Id, new PingSettings(1, 1000, 0, 32), false);
				var large = new LargeMonitorChart(monitor);
				using (var form = new Form())
				using (var chart = new SmallMonitorChart(monitor, large))
				{
					form.Controls.Add(chart);
					form.Show();
					// The two successes add points 12 and 30; the failure adds no point and turns
					// the chart background red.
					chart.Report(Event(monitor.Id, MonitorMessageType.Success, "", 12));
					chart.Report(Event(monitor.Id, MonitorMessageType.Success, "", 30));
					chart.Report(Event(monitor.Id, MonitorMessageType.Failure, "refused", 0));
					Assert.Equal(new[] { 12.0, 30.0 }, System.Linq.Enumerable.Select(chart.Series[0].Points, p => p.Value));
					Assert.Equal(Color.Red, chart.BackColor);
					Assert.Equal("Web", chart.Titles[0].Text);
					// Shows the form held in the small chart's chartForm field before the using
					// block disposes the form and the chart.
					Field<Form>(chart, "chartForm").Show();
				}
				// The event monitor's thread may still be raising an event to a chart that the window has just disposed.
				Exception thrown = null;
				// Reports from a separate thread, as the event monitor does, and keeps any
				// exception so the test can assert on it once Join has waited for the thread.
				var reporter = new Thread(() =>
				{
					try { large.Report(Event(monitor.Id, MonitorMessageType.Success, "", 5)); }
					catch (Exception ex) { thrown = ex; }
				});
				reporter.Start();
				reporter.Join();
				Assert.Null(thrown);
			}
			finally
			{
				ServerManager.Instance.RemoveServer(server.Id);
			}
		}
	
		[Fact]
		public void EventMonitorStartedAgainRightAfterAStopEndsTheOldThread()
		{
			// A fresh instance, so the Program.eventMonitor created in the static constructor is
			// left alone.
			var events = new LocalEventMonitor();
			try
			{
				// Captures the processing thread before Stop. A Start right afterwards must not
				// keep that thread alive, and Join gives it 8 seconds to end.
				Thread old = Field<Thread>(events, "processingThread");
				events.Stop();
				events.Start();
				Assert.True(old.Join(8000));
			}
			finally
			{
				// Stop and Dispose end whatever thread the second Start created.
				events.Stop();
				events.Dispose();
			}
		}

		[Fact]
		public void MainWindowShowsTheServersOfTheEngineServedOverIpc()
		{
			// Reaches objects that this process publishes below, through the test's own "ssm-test"
			// IPC port rather than a running service.
			IServerManager remote = ServiceTests.Remote<IServerManager>("servermanager.rem", "ssm-test");
			// GetObjectUri stays null until the singleton has been marshalled, so it is published
			// under servermanager.rem only the first time.
			if (RemotingServices.GetObjectUri(ServerManager.Instance) == null)
			{
				RemotingServices.Marshal(ServerManager.Instance, "servermanager.rem");
			}
			// With no code and a first use TrialDays + 1 days back, ValidateLicense leaves this
			// license expired. Program.license then reaches it over IPC, as the real client does.
			var expired = new LicenseManager(@"HKEY_CURRENT_USER\Software\SSM Tests", 7, 12345);
			expired.ValidateLicense("", DateTime.UtcNow.AddDays(-LicenseManager.TrialDays - 1));
			RemotingServices.Marshal(expired, "licensemanager.rem");
			Program.license = ServiceTests.Remote<ILicenseManager>("licensemanager.rem", "ssm-test");
			// Created through the proxy, so the server and its Ping monitor live in
			// ServerManager.Instance, while MainForm reads them back only over IPC through
			// Program.manager.
			IServer server = remote.CreateServer(new ServerSettings("127.0.0.1", "lab", "", "Remote Box", false, ""), true);
			remote.CreateMonitor(server.Id, new PingSettings(1, 1000, 0, 32), false);
			Program.manager = remote;
			MainForm main = null;
			try
			{
				main = new MainForm();
				main.Show();
				// The tree holds the friendly name with the monitor beneath it, and the chart
				// panel holds a small chart with the same title.
				TreeView tree = Field<TreeView>(main, "tree");
				TreeNode node = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Remote Box");
				Assert.Equal("Ping", node.Nodes.Cast<TreeNode>().Single().Text);
				Assert.Contains(Field<FlowLayoutPanel>(main, "charts").Controls.OfType<SmallMonitorChart>(), c => c.Titles[0].Text == "Remote Box");
				// With the trial expired, the start menu item must not start monitoring on the
				// engine.
				Field<ToolStripMenuItem>(main, "startItem").PerformClick();
				Assert.False(remote.IsMonitoring());
			}
			finally
			{
				// Closed as the program closes it, so OnFormClosed stops the event monitor that feeds its log.
				main?.Close();
				// Restores the local manager for later tests. It also disconnects the license so
				// that licensemanager.rem can be marshalled again, stops monitoring and removes
				// the server.
				Program.manager = ServerManager.Instance;
				RemotingServices.Disconnect(expired);
				ServerManager.Instance.StopMonitoring();
				ServerManager.Instance.RemoveServer(server.Id);
			}
		}
	}
}
