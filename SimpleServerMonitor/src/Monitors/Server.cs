using System;
using System.Collections.Generic;
using System.Threading;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// A monitored server and its monitors. Served to clients over .NET Remoting.
	/// </summary>
	public class Server : MarshalByRefObject, IServer
	{
		#region Static Fields

		private static int count;

		#endregion

		#region Fields

		private readonly int id = Interlocked.Increment(ref count);
		private readonly List<IMonitor> monitors = new List<IMonitor>();

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="hostname">The hostname of the server.</param>
		/// <param name="location">The physical location of the server.</param>
		/// <param name="notes">Informative notes about the server.</param>
		/// <param name="friendlyName">A 'friendly' name for displaying in the UI.</param>
		/// <param name="enabled">Whether or not the server is monitored.</param>
		/// <param name="overrideEmail">Whether or not to override the engine email settings.</param>
		/// <param name="emailTo">The email address to send failure and recovery messages to.</param>
		public Server(string hostname, string location, string notes, string friendlyName, bool enabled,
		              bool overrideEmail, string emailTo)
		{
			Hostname = hostname;
			Location = location;
			Notes = notes;
			FriendlyName = friendlyName;
			Enabled = enabled;
			OverrideEmail = overrideEmail;
			EmailTo = emailTo;
		}

		#endregion

		#region Properties

		/// <summary>Gets whether or not all of the monitors of this server are disabled.</summary>
		public bool AllMonitorsDisabled
		{
			get { return Monitors.TrueForAll(m => !m.Enabled); }
		}

		/// <summary>Gets or sets whether or not the server is enabled.</summary>
		public bool Enabled { get; set; }

		/// <summary>Gets whether or not a monitor of the server has failed.</summary>
		public bool Failed
		{
			get { return Monitors.Exists(m => m.Failed); }
		}

		/// <summary>Gets or sets the 'friendly' name of the server.</summary>
		public string FriendlyName { get; set; }

		/// <summary>Gets or sets the hostname of the server.</summary>
		public string Hostname { get; set; }

		/// <summary>Gets or sets the physical location of the server.</summary>
		public string Location { get; set; }

		/// <summary>Gets the number of monitors attached to the server.</summary>
		public int MonitorCount
		{
			get { return Monitors.Count; }
		}

		/// <summary>Gets or sets informative notes about the server.</summary>
		public string Notes { get; set; }

		/// <summary>Gets the unique id of this server.</summary>
		public int Id
		{
			get { return id; }
		}

		/// <summary>Gets or sets the email address to send failure and recovery messages to.</summary>
		public string EmailTo { get; set; }

		/// <summary>Gets or sets whether or not to override the engine email settings.</summary>
		public bool OverrideEmail { get; set; }

		/// <summary>Gets a copy of the monitors attached to the server.</summary>
		public List<IMonitor> Monitors
		{
			get
			{
				lock (monitors)
				{
					return new List<IMonitor>(monitors);
				}
			}
		}

		ICollection<IMonitor> IServer.Monitors
		{
			get { return Monitors; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Attaches a monitor to the server.
		/// </summary>
		/// <param name="monitor">The monitor.</param>
		public void AddMonitor(IMonitor monitor)
		{
			lock (monitors)
			{
				monitors.Add(monitor);
			}
		}

		/// <summary>
		/// Removes and disposes a monitor of the server.
		/// </summary>
		/// <param name="monitor">The id of the monitor.</param>
		public void RemoveMonitor(int monitor)
		{
			IMonitor removed;
			lock (monitors)
			{
				removed = monitors.Find(m => m.Id == monitor);
				monitors.Remove(removed);
			}
			if (removed != null)
			{
				removed.Dispose();
			}
		}

		/// <summary>
		/// Disposes the monitors of the server.
		/// </summary>
		public void Dispose()
		{
			foreach (IMonitor m in Monitors)
			{
				m.Dispose();
			}
		}

		/// <summary>
		/// Gives the remoted server an infinite lease.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		#endregion
	}
}
