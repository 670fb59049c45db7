using System;
using System.Collections.Generic;
using System.Threading;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// Interface for server and monitor management.
	/// </summary>
	public interface IServerManager
	{
		#region Monitor/Server Management Methods

		/// <summary>
		/// Gets the name of the server configuration file.
		/// </summary>
		/// <value>The name of the server configuration file.</value>
		string ConfigFile { get; }

		/// <summary>
		/// Gets a list of the monitoring servers.
		/// </summary>
		/// <returns>
		/// A list of the monitoring servers.
		/// </returns>
		IList<IServer> GetServerList();

		/// <summary>
		/// Loads monitor and server information from a file.
		/// </summary>
		/// <param name="file">The name of the file.</param>
		/// <returns>
		/// The list of servers.
		/// </returns>
		IList<IServer> LoadServers(string file);

		/// <summary>
		/// Clears the monitors and servers.
		/// </summary>
		void ClearServers();

		/// <summary>
		/// Creates a monitoring server.
		/// </summary>
		/// <param name="settings">The settings.</param>
		/// <param name="enabled">Whether or not to enable the monitor.</param>
		/// <returns>
		/// The server just created.
		/// </returns>
		IServer CreateServer(ServerSettings settings, bool enabled);

		/// <summary>
		/// Creates the monitor.
		/// </summary>
		/// <param name="server">The server to attach to.</param>
		/// <param name="settings">The settings to use for the monitor.</param>
		/// <param name="enabled">Whether or not to enable the monitor.</param>
		/// <returns>
		/// The monitor just created.
		/// </returns>
		IMonitor CreateMonitor(int server, MonitorSettings settings, bool enabled);

		/// <summary>
		/// Tests the settings on a host. This is only useful for testing whether or not a monitor
		/// can connect before attaching it to a specific server..
		/// </summary>
		/// <param name="host">The host to test on.</param>
		/// <param name="settings">The settings to test.</param>
		/// <returns>
		/// The result of the query.
		/// </returns>
		QueryResult TestSettings(string host, MonitorSettings settings);

		/// <summary>
		/// Updates a monitor with new settings.
		/// </summary>
		/// <param name="server">The server id to apply the monitor settings.</param>
		/// <param name="monitor">The id number of the monitor to update.</param>
		/// <param name="settings">The monitor settings to apply.</param>
		/// <returns>
		/// True on success, false on failure.
		/// </returns>
		bool UpdateMonitor(int server, int monitor, MonitorSettings settings);

		/// <summary>
		/// Removes the server.
		/// </summary>
		/// <param name="server">The id of the server to remove.</param>
		void RemoveServer(int server);

		/// <summary>
		/// Removes the monitor.
		/// </summary>
		/// <param name="server">The id of the server where the monitor is attached.</param>
		/// <param name="monitor">The id of the monitor.</param>
		void RemoveMonitor(int server, int monitor);

		#endregion

		#region File Methods

		/// <summary>
		/// Saves the monitors and servers.
		/// </summary>
		void Save();

		/// <summary>
		/// Saves the monitors and file in a file.
		/// </summary>
		/// <param name="file">The name of the file to save to.</param>
		void Save(string file);

		#endregion

		#region Monitoring Methods

		/// <summary>
		/// Gets the events that have taken place since the specified start time.
		/// </summary>
		/// <param name="start">The UTC time of the last event.</param>
		/// <returns>A list of new events that have taken place since the specified start time.</returns>
		IList<MonitorEventArgs> GetEvents(long start);

		/// <summary>
		/// Returns the id of the newest event, which callers can compare against
		/// MonitorEventArgs.Id.
		/// </summary>
		long GetLastEventId();

		/// <summary>
		/// Stops the monitoring of all of the servers and monitors.
		/// </summary>
		void StopMonitoring();

		/// <summary>
		/// Starts the monitoring of all of the servers and monitors.
		/// </summary>
		void StartMonitoring();

		/// <summary>
		/// Gets whether or not the engine monitors.
		/// </summary>
		/// <returns>Whether or not the engine monitors.</returns>
		bool IsMonitoring();

		#endregion
	}

	/// <summary>The type of availability message.</summary>
	[Serializable]
	public enum MonitorMessageType
	{
		/// <summary>The monitored service is reporting success..</summary>
		Success,
		/// <summary>The monitored service is reporting failure.</summary>
		Failure,
		/// <summary>The monitored service has recovered from a failure.</summary>
		Recovery,
		/// <summary>The monitor has been activated to monitor again.</summary>
		Activate,
		/// <summary>The monitor has been deactivated and will no longer monitor.</summary>
		Deactivate,
		/// <summary>The monitor has been deactivated and reset so that no messages are sent.</summary>
		Reset
	}

	/// <summary>
	/// Provides data for the monitoring availability event.
	/// </summary>
	[Serializable]
	public class MonitorEventArgs : EventArgs, IEquatable<MonitorEventArgs>
	{
		#region Member Variables

		private readonly string displayText;
		private readonly string friendlyName;
		private readonly string hostname;
		private readonly long id;
		private readonly string location;
		private readonly string message;
		private readonly int monitorId;
		private readonly int port;
		private readonly long response;
		private readonly int serverId;
		private readonly string service;
		private readonly MonitorMessageType type;

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="serverId">The id of the server.</param>
		/// <param name="monitorId">The id of the monitor.</param>
		/// <param name="hostname">The hostname.</param>
		/// <param name="friendlyName">The friendly name of the target host.</param>
		/// <param name="location">The physical location of the server.</param>
		/// <param name="port">The port that was monitored.</param>
		/// <param name="displayText">The display text, usually the server hostname and service being monitored.</param>
		/// <param name="service">The type of service that is being monitored.</param>
		/// <param name="message">Extra information about the event, which might include error messages.</param>
		/// <param name="response">The response time for the event.</param>
		/// <param name="messageType">The type of the event.</param>
		public MonitorEventArgs(int serverId, int monitorId, string hostname, string friendlyName,
		                        string location, int port, string displayText, string service, string message, long response,
		                        MonitorMessageType messageType)
		{
			this.hostname = hostname;
			this.serverId = serverId;
			this.monitorId = monitorId;
			this.displayText = displayText;
			this.message = message;
			this.response = response;
			this.location = location;
			this.friendlyName = friendlyName;
			this.port = port;
			this.service = service;

			type = messageType;

			// The lock only covers the wrap-around reset. Between the reset and the increment
			// another thread can increment too, and ids stay distinct because Interlocked hands
			// each caller its own value.
			lock (lockObject)
			{
				// When the counter reaches long.MaxValue it starts over, so the next id is 1. Ids
				// are unique only until the counter wraps.
				if (count == long.MaxValue || count < 0)
				{
					count = 0;
				}
			}

			// ensure we have a unique number
			id = Interlocked.Increment(ref count);
		}

		#endregion

		#region Properties

		/// <summary>Gets the message of the event.</summary>
		public string Message
		{
			get { return message; }
		}

		/// <summary>Gets the type of the message.</summary>
		public MonitorMessageType MessageType
		{
			get { return type; }
		}

		/// <summary>Gets the response time.</summary>
		public long Response
		{
			get { return response; }
		}

		/// <summary>
		/// Gets the server id.
		/// </summary>
		public int Server
		{
			get { return serverId; }
		}

		/// <summary>
		/// Gets the monitor id.
		/// </summary>
		public int Monitor
		{
			get { return monitorId; }
		}

		/// <summary>
		/// Gets the display text.
		/// </summary>
		public string DisplayText
		{
			get { return displayText; }
		}

		/// <summary>
		/// Gets the hostname.
		/// </summary>
		public string Hostname
		{
			get { return hostname; }
		}

		/// <summary>
		/// Gets the location.
		/// </summary>
		public string Location
		{
			get { return location; }
		}

		/// <summary>
		/// Gets the port.
		/// </summary>
		public int Port
		{
			get { return port; }
		}

		/// <summary>
		/// Gets the service.
		/// </summary>
		/// <value>The service.</value>
		public string Service
		{
			get { return service; }
		}

		/// <summary>
		/// Gets the friendly name.
		/// </summary>
		/// <value>The friendly name.</value>
		public string FriendlyName
		{
			get { return friendlyName; }
		}

		/// <summary>
		/// Gets the id of the event.
		/// </summary>
		/// <value>The id of the event.</value>
		public long Id
		{
			get { return id; }
		}

		#endregion

		#region IEquatable<MonitorEventArgs> Members

		///<summary>
		///Indicates whether the current object is equal to another object of the same type.
		///</summary>
		///
		///<returns>
		///true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
		///</returns>
		///
		///<param name="other">An object to compare with this object.
		///</param>
		public bool Equals(MonitorEventArgs other)
		{
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			if (ReferenceEquals(other, null))
			{
				return false;
			}

			// Two events are equal when their ids match, whatever their other fields hold, so
			// equal events also share a hash code.
			if (id == other.id)
			{
				return true;
			}

			return false;
		}

		#endregion

		#region Object Overrides

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			MonitorEventArgs e = obj as MonitorEventArgs;

			if (e == null)
			{
				return false;
			}
			else
			{
				return Equals(e);
			}
		}

		#endregion

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// The hash uses only the id, which keeps it consistent with Equals.
			return id.GetHashCode();
		}

		#region Member Variable

		private static readonly object lockObject = new object();

		/// <summary>
		/// The counter is static, so ids are shared across every event in the application domain.
		/// </summary>
		private static long count = 0;

		#endregion
	}

	/// <summary>
	/// Represents the method that handles the monitoring event.
	/// </summary>
	public delegate void MonitorEventHandler(MonitorEventArgs e);
}
