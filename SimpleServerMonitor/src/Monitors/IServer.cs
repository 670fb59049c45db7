using System;
using System.Collections.Generic;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// Contains information about a monitored server and its monitors.
	/// </summary>
	public interface IServer : IDisposable
	{
		#region Properties

		/// <summary>Gets whether or not all of the monitors of this server are disabled.</summary>
		bool AllMonitorsDisabled { get; }

		/// <summary>Gets or sets whether or not the server is enabled.</summary>
		bool Enabled { get; set; }

		/// <summary>Gets whether or not the server has failed.</summary>
		bool Failed { get; }

		/// <summary>Gets or sets the 'friendly' name of the server.</summary>
		string FriendlyName { get; set; }

		/// <summary>Gets or sets the hostname of the server.</summary>
		string Hostname { get; set; }

		/// <summary>Gets or sets the physical location of the server.</summary>
		string Location { get; set; }

		/// <summary>Gets the number of monitors attached to the server.</summary>
		int MonitorCount { get; }

		/// <summary>Gets or sets informative notes about the server.</summary>
		string Notes { get; set; }

		/// <summary>Gets the Id of this server.</summary>
		int Id { get; }

		/// <summary>Gets or sets the email address to send failure and recovery messages to.</summary>
		string EmailTo { get; set; }

		/// <summary>Gets or sets whether or not to override the engine email settings.</summary>
		bool OverrideEmail { get; set; }

		/// <summary>Gets the monitors attached to the server.</summary>
		ICollection<IMonitor> Monitors { get; }

		#endregion

		#region Methods

		/// <summary>
		/// Removes a monitor from the server.
		/// </summary>
		/// <param name="monitor">The id of the monitor.</param>
		void RemoveMonitor(int monitor);

		#endregion
	}
}
