/*
 * Round-trips the engine's configuration through files and checks the reporters and the license
 * logic. Each test works on the shared ServerManager.Instance and MonitoringSettings.Instance
 * singletons, so it starts from ClearServers or a new server and clears or removes it again at the
 * end. The email and log file tests feed events straight into a reporter. They then read back what
 * a local SMTP peer received or what landed in a CSV file. The license test runs against its own
 * registry key.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using SimpleServerMonitor.Monitors;
using SimpleServerMonitor.Reporters;
using Xunit;

namespace SimpleServerMonitor.Tests
{
	public class ConfigTests
	{
		[Fact]
		public void EveryMonitorTypeAndTheSettingsLoadBackEqual()
		{
			// Clears the servers first, so the save below holds only what this test creates.
			ServerManager manager = ServerManager.Instance;
			manager.ClearServers();
			// Sets non-default email values, a disabled event log and 12 threads; the save must
			// carry all of these along with the servers.
			IEmailSettings email = MonitoringSettings.Instance.Email;
			email.Hostname = "mail.test";
			email.Port = 2525;
			email.EmailTo = "ops@test";
			email.Authenticate = true;
			email.Username = "ops";
			email.FailureSubject = "down %NAME%";
			MonitoringSettings.Instance.EventLog.Enabled = false;
			MonitoringSettings.Instance.ThreadCount = 12;

			IServer server = manager.CreateServer(new ServerSettings("host.test", "rack 1", "notes", "Host", true, "me@test"), true);
			// One settings object per monitor type, each with distinct numbers and strings, so a
			// field that is dropped or swapped on the way through the file changes its Describe
			// text.
			MonitorSettings[] all =
			{
				new PingSettings(2, 1000, 1, 64),
				new CustomSettings(3, 2000, 3690, true, 2, "svn"),
				new HttpSettings(4, 3000, 8080, false, 0, HttpMethod.Put, "put/here"),
				new FtpSettings(5, 4000, 21, true, 1, false, "user", "pw", true),
				new SmtpSettings(6, 5000, 25, false, 1, true, "su", "sp", true, "to@test", "from@test"),
				new PopSettings(7, 6000, 110, false, 1, "pu", "pp"),
				new ImapSettings(8, 7000, 143, true, 1, "iu", "ip"),
			};
			foreach (MonitorSettings s in all)
			{
				// Every monitor is created with false as the last argument; after loading, the
				// server must report all its monitors disabled.
				manager.CreateMonitor(server.Id, s, false);
			}
			string file = Path.GetTempFileName();
			manager.Save(file);
			// ClearServers also resets the settings, as the empty hostname shows. ThreadCount is
			// set to 5 so that reading back 12 proves the value came from the file.
			manager.ClearServers();
			Assert.Equal("", MonitoringSettings.Instance.Email.Hostname);
			MonitoringSettings.Instance.ThreadCount = 5;

			IServer loaded = manager.LoadServers(file).Single();
			Assert.Equal(new object[] { "host.test", "rack 1", "notes", "Host", true, true, "me@test" },
				new object[] { loaded.Hostname, loaded.Location, loaded.Notes, loaded.FriendlyName, loaded.Enabled, loaded.OverrideEmail, loaded.EmailTo });
			// Describe texts are sorted on both sides, so the check ignores the order in which the
			// monitors come back.
			Assert.Equal(all.Select(Describe).OrderBy(d => d), loaded.Monitors.Select(m => Describe(m.Settings)).OrderBy(d => d));
			Assert.True(loaded.AllMonitorsDisabled);
			email = MonitoringSettings.Instance.Email;
			Assert.Equal(new object[] { "mail.test", 2525, "ops@test", true, "ops", "down %NAME%", false, 12 },
				new object[] { email.Hostname, email.Port, email.EmailTo, email.Authenticate, email.Username, email.FailureSubject, MonitoringSettings.Instance.EventLog.Enabled, MonitoringSettings.Instance.ThreadCount });
			// Leaves the shared manager empty for the next test.
			manager.ClearServers();
		}

		[Fact]
		public void FilesTurnTheLogOnAndOffAfterNew()
		{
			// A GUID makes the directory unique, so any CSV found there was written during this
			// test.
			string dir = Path.Combine(Path.GetTempPath(), "ssm-log-" + Guid.NewGuid().ToString("N"));
			string on = Path.GetTempFileName(), off = Path.GetTempFileName();
			// One file turns the log on in that directory and the other turns it off. Each holds a
			// single server with its own hostname, so every load can be told apart.
			File.WriteAllText(on, "<SSM><Settings><Log enabled=\"true\" directory=\"" + dir + "\" /></Settings><Server hostname=\"on.test\" /></SSM>");
			File.WriteAllText(off, "<SSM><Settings><Log enabled=\"false\" /></Settings><Server hostname=\"off.test\" /></SSM>");
			ServerManager manager = ServerManager.Instance;
			manager.ClearServers();
			try
			{
				// Loads on, off and on in turn. After each load the directory holds exactly one
				// CSV, so switching off keeps the file and switching on again does not start a
				// second one.
				foreach (string file in new[] { on, off, on })
				{
					Assert.Equal(file == on ? "on.test" : "off.test", manager.LoadServers(file).Single().Hostname);
					Assert.Single(Directory.GetFiles(dir, "*.csv"));
				}
				// The last file loaded turned the log on, and the flag must say so.
				Assert.True(((IReporterSettings) MonitoringSettings.Instance.LogFile).Enabled);
			}
			finally
			{
				manager.ClearServers();
			}
		}

		/// <summary>
		/// Flattens settings into their type name followed by every public property as name=value,
		/// sorted by name, such as "PingSettings:...,Interval=2,...". Two objects therefore give
		/// the same text when all their readable values match.
		/// </summary>
		private static string Describe(MonitorSettings s)
		{
			return s.GetType().Name + ":" + string.Join(",", s.GetType().GetProperties().OrderBy(p => p.Name).Select(p => p.Name + "=" + p.GetValue(s)));
		}
	}

	public class ReporterTests
	{
		/// <summary>
		/// Builds an event that carries the server's id, hostname, friendly name and location, with
		/// monitor id 1 and the monitor text "HTTP-GET-/" that the templates and CSV rows below
		/// show.
		/// </summary>
		private static MonitorEventArgs Event(IServer server, MonitorMessageType type, string message, long response)
		{
			return new MonitorEventArgs(server.Id, 1, server.Hostname, server.FriendlyName, server.Location, 80, "HTTP-GET-/", "Http", message, response, type);
		}

		[Fact]
		public void EmailAlertCarriesTheFailureAndRecoveryTexts()
		{
			// The server only supplies the event's id and names; the finally block removes it from
			// the shared manager.
			IServer server = ServerManager.Instance.CreateServer(new ServerSettings("web.test", "lab", "", "Web", false, ""), true);
			try
			{
				// In the templates, %NAME% takes the friendly name, %HOSTNAME% the hostname,
				// %ERROR% the message, %MONITOR% the monitor text and %RESPONSETIME% the response
				// time. The asserted lines show this: "FAIL Web", "web.test error refused" and
				// "HTTP-GET-/ back in 42".
				using (Peer peer = Peer.Smtp())
				using (var reporter = new EmailReporter("127.0.0.1", peer.Port, "ops@test", "ssm@test", false, null, null, false,
					"FAIL %NAME%", "OK %NAME%", "%HOSTNAME% error %ERROR%", "%MONITOR% back in %RESPONSETIME%"))
				{
					reporter.Report(Event(server, MonitorMessageType.Failure, "refused", 0));
					reporter.Report(Event(server, MonitorMessageType.Recovery, "", 42));
					// Each message ends with a lone "." line, so two of them mean both mails
					// arrived. The loop waits up to 100 × 100 ms = 10 s.
					for (int i = 0; i < 100 && peer.Received.Count(l => l == ".") < 2; ++i) Thread.Sleep(100);
					string[] lines;
					// Copies the lines under the same lock the peer thread holds while adding
					// them.
					lock (peer.Received) lines = peer.Received.ToArray();
					Assert.Equal(new[] { "Subject: FAIL Web", "Subject: OK Web" }, lines.Where(l => l.StartsWith("Subject:")));
					Assert.Contains("web.test error refused", lines);
					Assert.Contains("HTTP-GET-/ back in 42", lines);
					Assert.Contains("RCPT TO:<ops@test>", lines);
				}
			}
			finally
			{
				ServerManager.Instance.RemoveServer(server.Id);
			}
		}

		[Fact]
		public void LogFileRowsCarryResponseTimesOrErrors()
		{
			string dir = Path.Combine(Path.GetTempPath(), "ssm-log-" + Guid.NewGuid().ToString("N"));
			var server = new Server("web.test", "lab", "", "Web", true, false, "");
			using (var reporter = new LogFileReporter(dir, true))
			{
				reporter.Report(Event(server, MonitorMessageType.Success, "Response time: 12", 12));
				reporter.Report(Event(server, MonitorMessageType.Failure, "refused", 0));
			}
			// The directory is new, so the single CSV in it is the one this reporter created.
			string[] rows = File.ReadAllLines(Directory.GetFiles(dir, "*.csv").Single());
			Assert.Equal("Hostname, Friendly Name, Location, Monitor, Time, Type, Message", rows[0]);
			Assert.StartsWith("web.test,Web,lab,HTTP-GET-/,", rows[1]);
			// The success row ends in the response time 12 rather than in the message text, and
			// the failure row ends in the message "refused". The time column is not checked.
			Assert.EndsWith(",Success,12", rows[1]);
			Assert.EndsWith(",Failure,refused", rows[2]);
		}
	}

	public class ReporterManagerTests
	{
		[Fact]
		public void ReRegisteredReportersOpenOneLogFile()
		{
			// Registers twice and then turns the log file on. The directory must still hold a
			// single CSV, so registering again must not open a second file.
			string dir = Path.Combine(Path.GetTempPath(), "ssm-log-" + Guid.NewGuid().ToString("N"));
			ReporterManager.Instance.RegisterReporters();
			ReporterManager.Instance.RegisterReporters();
			try
			{
				MonitoringSettings.Instance.LogFile.Directory = dir;
				MonitoringSettings.Instance.LogFile.Enabled = true;
				Assert.Single(Directory.GetFiles(dir, "*.csv"));
			}
			finally
			{
				// Turns the shared log setting back off before unregistering.
				MonitoringSettings.Instance.LogFile.Enabled = false;
				ReporterManager.Instance.UnregisterReporters();
			}
		}
	}

	public class LicenseTests
	{
		[Fact]
		public void WrongCodeIsRefusedAndTheTrialExpires()
		{
			// Works under a registry key of its own in the current user's hive.
			var license = new LicenseManager(@"HKEY_CURRENT_USER\Software\SSM Tests", 7, 12345);
			Assert.False(license.RegisterLicense("0123-4567-89AB-CDEF"));
			// A wrong code with a first use one day ago is NotValid, and TrialDays - 1 days
			// remain. A first use TrialDays + 1 days ago expires the trial and leaves 0 days.
			Assert.Equal(LicenseStatus.NotValid, license.ValidateLicense("0123-4567-89AB-CDEF", DateTime.UtcNow.AddDays(-1)));
			Assert.Equal(LicenseManager.TrialDays - 1, license.GetDaysRemaining());
			Assert.Equal(LicenseStatus.Expired, license.ValidateLicense("", DateTime.UtcNow.AddDays(-LicenseManager.TrialDays - 1)));
			Assert.Equal(0, license.GetDaysRemaining());
		}
	}
}
