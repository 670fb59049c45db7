/*
 * Starts the service with mono-service, talks to it over IPC as the client does, and checks three
 * things: it serves the engine, it saves on stop, and it refuses to monitor once the trial has run
 * out. SetValues seeds the registry values the service reads on start. Start launches the service
 * and waits until servermanager.rem answers, and Stop sends SIGTERM and waits for the process to
 * vanish. The single test runs the service twice; the second run has a first use past the trial
 * and reuses the file saved by the first run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using Microsoft.Win32;
using SimpleServerMonitor.Monitors;
using Xunit;

namespace SimpleServerMonitor.Tests
{
	public class ServiceTests
	{
		/// <summary>
		/// The directory of the test assembly, passed to mono-service as the directory that holds
		/// the service executable.
		/// </summary>
		private static readonly string Dir = Path.GetDirectoryName(typeof(ServiceTests).Assembly.Location);
		/// <summary>
		/// Set once the IPC channel is registered, because registering a second channel under the
		/// same name throws.
		/// </summary>
		private static bool channel;

		/// <summary>Gets a remoted object of the service, as the client does.</summary>
		internal static T Remote<T>(string name, string port = "ssm")
		{
			if (!channel)
			{
				// Mono names client and server IPC channels alike, so one channel does both.
				var serverProvider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full };
				// Registers under the port name ssm-test, which ClientTests uses to reach objects
				// that this process marshals.
				ChannelServices.RegisterChannel(new IpcChannel(new System.Collections.Hashtable { { "portName", "ssm-test" } }, null, serverProvider), false);
				channel = true;
			}
			return (T)Activator.GetObject(typeof(T), "ipc://" + port + "/" + name);
		}

		/// <summary>Writes the service's values, as an earlier run would have left them; a null file keeps the file.</summary>
		private static void SetValues(string configFile, DateTime firstTime)
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Simple Server Monitor"))
			{
				// Writes under HKEY_LOCAL_MACHINE, so the test needs write access there. FirstTime
				// is stored in the round-trip "o" format.
				if (configFile != null) key.SetValue("ConfigFile", configFile);
				key.SetValue("Version", "1.0.0");
				key.SetValue("FirstTime", firstTime.ToString("o"));
				key.Flush();
			}
		}

		private static string Start(string eventLog)
		{
			// A new lock file for each start; mono-service writes the service's process id into
			// it, and Start returns that id.
			string lockFile = Path.Combine(Path.GetTempPath(), "ssm-test-" + Guid.NewGuid().ToString("N") + ".lock");
			var info = new ProcessStartInfo("mono-service", "-l:" + lockFile + " -d:" + Dir + " SimpleServerMonitorService.exe") { UseShellExecute = false };
			// Sends the service's event log entries to files under the given directory, which the
			// test searches afterwards.
			info.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + eventLog;
			// The launcher exits once the service runs in the background. The loop then retries
			// for up to 100 × 200 ms = 20 s until servermanager.rem answers.
			Process.Start(info).WaitForExit();
			for (int i = 0; i < 100; ++i)
			{
				try
				{
					Remote<IServerManager>("servermanager.rem").IsMonitoring();
					return File.ReadAllText(lockFile).Trim();
				}
				catch (Exception)
				{
					Thread.Sleep(200);
				}
			}
			throw new TimeoutException("the service did not answer");
		}

		private static void Stop(string pid)
		{
			// Sends SIGTERM, then waits up to 200 × 100 ms = 20 s for /proc to lose the process
			// entry.
			Process.Start("kill", "-TERM " + pid).WaitForExit();
			for (int i = 0; i < 200 && Directory.Exists("/proc/" + pid); ++i)
			{
				Thread.Sleep(100);
			}
			Assert.False(Directory.Exists("/proc/" + pid));
		}

		[Fact]
		public void ServiceServesTheEngineSavesOnStopAndHonoursTheTrial()
		{
			string config = Path.GetTempFileName(), savedAs = Path.GetTempFileName();
			string eventLog = Path.Combine(Path.GetTempPath(), "ssm-events-" + Guid.NewGuid().ToString("N"));
			File.WriteAllText(config, "<SimpleServerMonitor />");
			// A first use of now keeps the trial running.
			SetValues(config, DateTime.UtcNow);
			using (var web = new HttpPeer())
			{
				string pid = Start(eventLog);
				try
				{
					var manager = Remote<IServerManager>("servermanager.rem");
					Assert.True(manager.IsMonitoring());
					// Saving here also makes savedAs the file that the second start loads, as the
					// later ConfigFile check shows.
					manager.Save(savedAs);
					IServer server = manager.CreateServer(new ServerSettings("127.0.0.1", "lab", "", "web", false, ""), true);
					IMonitor monitor = manager.CreateMonitor(server.Id, new HttpSettings(5, 5000, web.Port, false, 0, HttpMethod.Get, ""), true);
					// Waits up to 10 s for the new monitor's first success.
					for (int i = 0; i < 100 && !manager.GetEvents(0).Any(e => e.Monitor == monitor.Id && e.MessageType == MonitorMessageType.Success); ++i)
					{
						Thread.Sleep(100);
					}
					Assert.Contains(manager.GetEvents(0), e => e.Monitor == monitor.Id && e.MessageType == MonitorMessageType.Success);
					Remote<IMonitoringSettings>("monitoringsettings.rem").Email.Hostname = "mail.test";
					Assert.False(Remote<ILicenseManager>("licensemanager.rem").RegisterLicense("0000-0000-0000-0000"));
				}
				finally
				{
					Stop(pid);
				}
			}
			// The mail host and the server were added after the explicit Save, so finding them in
			// the file shows the service saved again on stop.
			string saved = File.ReadAllText(savedAs);
			Assert.Contains("server=\"mail.test\"", saved);
			Assert.Contains("friendlyName=\"web\"", saved);

			// Keeps the stored ConfigFile and moves the first use TrialDays + 1 days back, so the
			// second start loads savedAs but must not monitor.
			SetValues(null, DateTime.UtcNow.AddDays(-LicenseManager.TrialDays - 1));
			string expiredPid = Start(eventLog);
			try
			{
				var manager = Remote<IServerManager>("servermanager.rem");
				Assert.False(manager.IsMonitoring());
				Assert.Equal(savedAs, manager.ConfigFile);
				Assert.Equal("web", manager.GetServerList().Single().FriendlyName);
				Assert.Equal(LicenseStatus.Expired, Remote<ILicenseManager>("licensemanager.rem").Status);
			}
			finally
			{
				Stop(expiredPid);
			}
			// The expiry must also appear in the event log files.
			Assert.Contains("Trial License is expired.", string.Concat(Directory.GetFiles(eventLog, "*", SearchOption.AllDirectories).Select(File.ReadAllText)));
		}
	}
}
