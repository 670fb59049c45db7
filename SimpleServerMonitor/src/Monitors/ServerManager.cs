using System;
using System.Collections.Generic;
using System.Timers;
using SimpleServerMonitor.Properties;
using SimpleServerMonitor.Reporters;
using Microsoft.Win32;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// Singleton served over .NET Remoting; all server state lives in one dictionary guarded by
	/// locking on that dictionary.
	/// </summary>
	public class ServerManager : MarshalByRefObject, IServerManager
	{
		#region Static Fields

		private static readonly ServerManager instance = new ServerManager();

		#endregion

		#region Fields (3) 

		private string configFile = string.Empty;
		private readonly IDictionary<int, Server> servers = new Dictionary<int, Server>();
		/// <summary>
		/// This is a System.Timers.Timer, so Elapsed runs on a thread-pool thread, concurrently
		/// with remote calls.
		/// </summary>
		private readonly Timer timer = new Timer();

		#endregion

		#region Constructors (1) 

		private ServerManager()
		{
			timer.AutoReset = true;
			timer.Elapsed += timer_Elapsed;
			// 300000 ms is five minutes; the timer saves the server list to the current config
			// file on every tick.
			timer.Interval = 300000;
			// Enabled in the private constructor, so autosave runs from the first use of Instance
			// even before a config file is set.
			timer.Enabled = true;
		}

		#endregion

		#region Properties (2) 

		/// <summary>
		/// Gets the server manager instance.
		/// </summary>
		/// <value>The instance.</value>
		public static ServerManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Gets or sets the name and path of the config file.
		/// </summary>
		/// <value>The config file.</value>
		public string ConfigFile
		{
			get { return configFile; }
			set { configFile = value; }
		}

		#endregion

		#region Methods (33) 

		/// <summary>
		/// Gets the server list.
		/// </summary>
		/// <returns></returns>
		public IList<IServer> GetServerList()
		{
			// Copies into a new list under the lock so callers can enumerate without holding the
			// lock while servers are added or removed.
			lock (servers)
			{
				IList<IServer> list = new List<IServer>();
				foreach (Server s in servers.Values)
				{
					list.Add(s);
				}
				return list;
			}
		}
		
		/// <summary>
		/// Creates the server.
		/// </summary>
		/// <param name="settings">The settings.</param>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		/// <returns></returns>
		public IServer CreateServer(ServerSettings settings, bool enabled)
		{
			// Only the hostname is validated here; the other settings pass to Server unchecked.
			if (string.IsNullOrEmpty(settings.Hostname))
			    throw new ArgumentException("The server hostname cannot be null or empty.");
			Server server = new Server(settings.Hostname, settings.Location, settings.Notes, settings.FriendlyName, enabled, settings.OverrideEmail, settings.EmailTo);
			lock (servers)
			{
				// Dictionary.Add throws if a server with the same Id is already present.
				servers.Add(server.Id, server);
			}
			return server;
		}

		/// <summary>
		/// Creates the monitor.
		/// </summary>
		/// <param name="serverId">The server id.</param>
		/// <param name="settings">The settings.</param>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		/// <returns></returns>
		public IMonitor CreateMonitor(int serverId, MonitorSettings settings, bool enabled)
		{
			// Dispatches on the exact runtime type, so a subclass of a settings type matches
			// nothing and the method returns null.
			Type type = settings.GetType();

			if (type == typeof(PingSettings))
				return CreateMonitor(serverId, (PingSettings)settings, enabled);

			if (type == typeof(HttpSettings))
				return CreateMonitor(serverId, (HttpSettings)settings, enabled);

			if (type == typeof(CustomSettings))
				return CreateMonitor(serverId, (CustomSettings)settings, enabled);

			if (type == typeof(FtpSettings))
				return CreateMonitor(serverId, (FtpSettings)settings, enabled);

			if (type == typeof(PopSettings))
				return CreateMonitor(serverId, (PopSettings)settings, enabled);

			if (type == typeof(ImapSettings))
				return CreateMonitor(serverId, (ImapSettings)settings, enabled);

			if (type == typeof(SmtpSettings))
				return CreateMonitor(serverId, (SmtpSettings)settings, enabled);
			// Also null when no server has serverId, because each typed overload returns null in
			// that case.
			return null;
		}

		/// <summary>
		/// Removes the server.
		/// </summary>
		/// <param name="serverId">The server id.</param>
		public void RemoveServer(int serverId)
		{
			lock (servers)
			{
				if (servers.Keys.Contains(serverId))
				{
					IServer server = servers[serverId];
					// Removed from the dictionary before Dispose so no other locked caller can
					// reach a disposed server.
					servers.Remove(serverId);
					server.Dispose();
				}
			}
		}

		/// <summary>
		/// Removes the monitor.
		/// </summary>
		/// <param name="server">The server.</param>
		/// <param name="monitor">The monitor.</param>
		public void RemoveMonitor(int server, int monitor)
		{
			lock (servers)
			{
				if (servers.Keys.Contains(server))
				{
					servers[server].RemoveMonitor(monitor);
				}
			}
		}

		/// <summary>
		/// Tests the settings.
		/// </summary>
		/// <param name="host">The host.</param>
		/// <param name="settings">The settings.</param>
		/// <returns></returns>
		public QueryResult TestSettings(string host, MonitorSettings settings)
		{
			// Same exact-type dispatch as CreateMonitor; an unknown settings type gives null
			// instead of a QueryResult.
			Type type = settings.GetType();

			if (type == typeof(PingSettings))
				return TestSettings(host, (PingSettings)settings);

			if (type == typeof(HttpSettings))
				return TestSettings(host, (HttpSettings)settings);

			if (type == typeof(CustomSettings))
				return TestSettings(host, (CustomSettings)settings);

			if (type == typeof(FtpSettings))
				return TestSettings(host, (FtpSettings)settings);

			if (type == typeof(PopSettings))
				return TestSettings(host, (PopSettings)settings);

			if (type == typeof(ImapSettings))
				return TestSettings(host, (ImapSettings)settings);

			if (type == typeof(SmtpSettings))
				return TestSettings(host, (SmtpSettings)settings);
			return null;
		}

		/// <summary>
		/// Updates the monitor.
		/// </summary>
		/// <param name="serverId">The server id.</param>
		/// <param name="monitorId">The monitor id.</param>
		/// <param name="settings">The settings.</param>
		/// <returns></returns>
		public bool UpdateMonitor(int serverId, int monitorId, MonitorSettings settings)
		{
			Server server = LocateServer(serverId);
			if (server != null)
			{
				// Monitors are iterated without holding the servers lock; LocateServer releases it
				// before returning.
				foreach (Monitor m in server.Monitors)
				{
					if (m.Id != monitorId) continue;
					m.Settings = settings;
					// Interval is copied separately so the running schedule follows the new
					// settings, not just the stored object.
					m.Interval = settings.Interval;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Loads servers from the given file.
		/// </summary>
		/// <param name="file">The file.</param>
		/// <returns></returns>
		public IList<IServer> LoadServers(string file)
		{
			IList<IServer> serverList = XmlHelper.Load(file);
			// A null result from the load leaves the current servers and monitors running
			// untouched, yet configFile still switches to the new file below.
			if (serverList != null)
			{
				lock (servers)
				{
					// The pool is stopped and reporters unregistered before disposing servers, so
					// no check runs against a disposed server while the list is replaced. It is
					// restarted only if it ran, so a stopped engine stays stopped.
					bool monitoring = MonitorPool.IsRunning;
					MonitorPool.Stop();
					ReporterManager.Instance.UnregisterReporters();
					foreach (Server s in servers.Values)
					{
						s.Dispose();
					}
					servers.Clear();
					MonitorEvents.Instance.ClearEvents();
					// Restarted only after the old servers are cleared, then each loaded monitor
					// is queued, so the pool starts from an empty set.
					if (monitoring) MonitorPool.Start();
					ReporterManager.Instance.RegisterReporters();
					foreach (IServer s in serverList)
					{
						// Each loaded server must be the concrete Server type or this cast throws,
						// and duplicate Ids throw from Add.
						servers.Add(s.Id, (Server)s);
						foreach (IMonitor m in s.Monitors)
						{
							MonitorPool.Add(m);
						}
					}
				}
			}
			configFile = file;
			return serverList;
		}

		/// <summary>
		/// Saves servers to a file.
		/// </summary>
		public void Save()
		{
			Save(configFile);
		}

		/// <summary>
		/// Saves the servers to the given file.
		/// </summary>
		/// <param name="file">The file.</param>
		public void Save(string file)
		{
			IList<IServer> serverList;
			lock (servers)
			{
				serverList = new List<IServer>();
				foreach (Server s in servers.Values)
				{
					serverList.Add(s);
				}
				// Written while holding the lock so the file matches a single consistent snapshot
				// and the timer save cannot interleave with edits.
				XmlHelper.Save(serverList, file);
				configFile = file;
				// Stores the path in the registry so the same file can be found again on the next
				// start.
				Registry.SetValue(Resources.RegistryKey, "ConfigFile", file);
			}
		}

		/// <summary>
		/// Clears the servers.
		/// </summary>
		public void ClearServers()
		{
			lock (servers)
			{
				bool monitoring = MonitorPool.IsRunning;
				MonitorPool.Stop();
				foreach (Server s in servers.Values)
				{
					s.Dispose();
				}
				servers.Clear();
				MonitorEvents.Instance.ClearEvents();
				if (monitoring) MonitorPool.Start();
			}
			// Reporters are unregistered and re-registered around the settings reset, outside the
			// servers lock.
			ReporterManager.Instance.UnregisterReporters();
			MonitoringSettings.Instance.Reset();
			ReporterManager.Instance.RegisterReporters();
		}

		/// <summary>
		/// Gets any events from the start parameter onwards.
		/// </summary>
		/// <param name="start">The start.</param>
		/// <returns></returns>
		public IList<MonitorEventArgs> GetEvents(long start)
		{
			return MonitorEvents.Instance.GetEvents(start);
		}

		/// <summary>
		/// Gets the last event id.
		/// </summary>
		/// <returns>The last event id.</returns>
		public long GetLastEventId()
		{
			return MonitorEvents.Instance.GetLastId();
		}

		/// <summary>
		/// Stops monitoring the servers.
		/// </summary>
		public void StopMonitoring()
		{
			MonitorPool.Stop();
			// Stopping also discards the event history, so event ids fetched before the stop no
			// longer resolve.
			MonitorEvents.Instance.ClearEvents();
		}

		/// <summary>
		/// Resets the monitor.
		/// </summary>
		/// <param name="serverId">The server id.</param>
		/// <param name="monitorId">The monitor id.</param>
		public void ResetMonitor(int serverId, int monitorId)
		{
			Server server = LocateServer(serverId);
			if (server != null)
			{
				foreach (Monitor m in server.Monitors)
				{
					// Does not stop at the first match; every monitor with that Id is reset.
					if (m.Id == monitorId)
					{
						m.Reset();
					}
				}
			}
		}

		/// <summary>
		/// Starts monitoring the servers.
		/// </summary>
		public void StartMonitoring()
		{
			MonitorPool.Start();
		}
  
		/// <summary>
		/// Determines whether monitoring is active.
		/// </summary>
		/// <returns>
		/// <c>true</c> if monitoring otherwise, <c>false</c>.
		/// </returns>
		public bool IsMonitoring()
		{
			return MonitorPool.IsRunning;
		}

		/// <summary>
		/// Sets the enabled property of a monitor.
		/// </summary>
		/// <param name="monitorId">The monitor id.</param>
		/// <param name="serverId">The server id.</param>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		public void SetEnabled(int serverId, int monitorId, bool enabled)
		{
			Server server = LocateServer(serverId);
			if (server != null)
			{
				foreach (Monitor m in server.Monitors)
				{
					if (m.Id == monitorId)
					{
						m.Enabled = enabled;
					}
				}
			}
		}
  
		private void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Saves to configFile, which may still be empty if nothing has been loaded or saved
			// yet.
			Save();
		}

		private IMonitor CreateMonitor(int serverId, PingSettings settings, bool enabled)
		{
			Monitor m = null;
			Server server = LocateServer(serverId);
			if (server != null)
			{
				m = new PingMonitor(server, settings, enabled);
				server.AddMonitor(m);
				MonitorPool.Add(m);
			}
			return m;
		}
 
		private IMonitor CreateMonitor(int serverId, CustomSettings settings, bool enabled)
		{
			Monitor m = null;
			Server server = LocateServer(serverId);
			if (server != null)
			{
				m = new CustomMonitor(server, settings, enabled);
				server.AddMonitor(m);
				MonitorPool.Add(m);
			}
			return m;
		}

		private IMonitor CreateMonitor(int serverId, FtpSettings settings, bool enabled)
		{
			Monitor m = null;
			Server server = LocateServer(serverId);
			if (server != null)
			{
				m = new FtpMonitor(server, settings, enabled);
				server.AddMonitor(m);
				MonitorPool.Add(m);
			}
			return m;
		}
		
		private IMonitor CreateMonitor(int serverId, HttpSettings settings, bool enabled)
		{
			Monitor m = null;
			Server server = LocateServer(serverId);
			if (server != null)
			{
				m = new HttpMonitor(server, settings, enabled);
				server.AddMonitor(m);
				MonitorPool.Add(m);
			}
			return m;
		}

		private IMonitor CreateMonitor(int serverId, ImapSettings settings, bool enabled)
		{
			Monitor m = null;
			Server server = LocateServer(serverId);
			if (server != null)
			{
				m = new ImapMonitor(server, settings, enabled);
				// Unlike the other overloads, the monitor goes to the pool before it is attached
				// to its server.
				MonitorPool.Add(m);
				server.AddMonitor(m);
			}
			return m;
		}

		private IMonitor CreateMonitor(int serverId, PopSettings settings, bool enabled)
		{
			Monitor m = null;
			Server server = LocateServer(serverId);
			if (server != null)
			{
				m = new PopMonitor(server, settings, enabled);
				server.AddMonitor(m);
				MonitorPool.Add(m);
			}
			return m;
		}

		private IMonitor CreateMonitor(int serverId, SmtpSettings settings, bool enabled)
		{
			Monitor m = null;
			Server server = LocateServer(serverId);
			if (server != null)
			{
				m = new SmtpMonitor(server, settings, enabled);
				server.AddMonitor(m);
				MonitorPool.Add(m);
			}
			return m;
		}

		/// <summary>
		/// Returns null for an unknown id; callers treat null as "not found" and do nothing.
		/// </summary>
		internal Server LocateServer(int serverId)
		{
			lock (servers)
			{
				if (servers.Keys.Contains(serverId))
				{
					return servers[serverId];
				}
			}
			return null;
		}

		private static QueryResult TestSettings(string host, PingSettings settings)
		{
			// A throwaway server that is never put in the dictionary or pool, so a test run never
			// schedules or reports anything.
			Server server = new Server(host, string.Empty, string.Empty, string.Empty, true, false, string.Empty);
			Monitor monitor = new PingMonitor(server, settings, true);
			QueryResult results = monitor.Query();
			// Dispose is skipped if Query throws, because there is no try/finally.
			monitor.Dispose();
			return results;
		}

		private static QueryResult TestSettings(string host, CustomSettings settings)
		{
			Server server = new Server(host, string.Empty, string.Empty, string.Empty, true, false, string.Empty);
			Monitor monitor = new CustomMonitor(server, settings, true);
			QueryResult results = monitor.Query();
			monitor.Dispose();
			return results;
		}

		private static QueryResult TestSettings(string host, FtpSettings settings)
		{
			Server server = new Server(host, string.Empty, string.Empty, string.Empty, true, false, string.Empty);
			Monitor monitor = new FtpMonitor(server, settings, true);
			QueryResult results = monitor.Query();
			monitor.Dispose();
			return results;
		}

		private static QueryResult TestSettings(string host, HttpSettings settings)
		{
			Server server = new Server(host, string.Empty, string.Empty, string.Empty, true, false, string.Empty);
			Monitor monitor = new HttpMonitor(server, settings, true);
			QueryResult results = monitor.Query();
			monitor.Dispose();
			return results;
		}

		private static QueryResult TestSettings(string host, PopSettings settings)
		{
			Server server = new Server(host, string.Empty, string.Empty, string.Empty, true, false, string.Empty);
			Monitor monitor = new PopMonitor(server, settings, true);
			QueryResult results = monitor.Query();
			monitor.Dispose();
			return results;
		}

		private static QueryResult TestSettings(string host, ImapSettings settings)
		{
			Server server = new Server(host, string.Empty, string.Empty, string.Empty, true, false, string.Empty);
			Monitor monitor = new ImapMonitor(server, settings, true);
			QueryResult results = monitor.Query();
			monitor.Dispose();
			return results;
		}

		private static QueryResult TestSettings(string host, SmtpSettings settings)
		{
			Server server = new Server(host, string.Empty,  string.Empty, string.Empty, true, false, string.Empty);
			Monitor monitor = new SmtpMonitor(server, settings, true);
			QueryResult results = monitor.Query();
			monitor.Dispose();
			return results;
		}
  
		public override Object InitializeLifetimeService()
		{
			// Returning null gives the remoted singleton an infinite lease so clients never lose
			// it to lease expiry.
			return null;
		}

		#endregion
	}
}
