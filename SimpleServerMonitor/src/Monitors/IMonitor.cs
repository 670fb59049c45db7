using System;
using System.Collections.Generic;

namespace SimpleServerMonitor.Monitors
{
	/// <summary>
	/// The type of monitoring that a monitor will perform.
	/// </summary>
	public enum MonitorType
	{
		/// <summary>Specifies a monitor that will ping a target host.</summary>
		Ping,
		/// <summary>Specifies a monitor that will interact with a target host's HTTP service.</summary>
		Http,
		/// <summary>Specifies a monitor that will interact with a target host's FTP service.</summary>
		Ftp,
		/// <summary>Specifies a monitor that will interact with a target host's SMTP service.</summary>
		Smtp,
		/// <summary>Specifies a monitor that will interact with a target host's POP service.</summary>
		Pop,
		/// <summary>Specifies a monitor that will interact with a target host's IMAP service.</summary>
		Imap,
		/// <summary>Represents an custom script or executable that will be called by a monitor.</summary>
		Custom,
	}

	/// <summary>
	/// Contains monitor information.
	/// </summary>
	public interface IMonitor : IDisposable
	{
		#region Properties

		/// <summary>
		/// Gets the average response time the monitor.
		/// </summary>
		/// <value>The average response time of the monitor.</value>
		long Average { get; }

		/// <summary>
		/// Gets the display text.
		/// </summary>
		/// <value>The display text.</value>
		string DisplayText { get; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="IMonitor"/> monitor has failed.
		/// </summary>
		/// <value><c>true</c> if failed; otherwise, <c>false</c>.</value>
		bool Failed { get; }

		/// <summary>
		/// Gets the last response time of the monitor.
		/// </summary>
		/// <value>The last response time of the monitor.</value>
		long Last { get; }

		/// <summary>
		/// Gets a list of response times.
		/// </summary>
		/// <value>
		/// A list of response times.
		/// </value>
		IList<double> ResponseTimes { get; }

		/// <summary>
		/// Gets the server being monitored.
		/// </summary>
		/// <value>The server being monitored.</value>
		IServer ServerMonitored { get; }

		/// <summary>
		/// Gets the name of the service being monitored.
		/// </summary>
		/// <value>The name of the service being monitored.</value>
		string ServiceName { get; }

		/// <summary>
		/// Gets the type of monitor.
		/// </summary>
		/// <value>The type of monitor.</value>
		MonitorType Type { get; }

		/// <summary>Gets a value whether or not this monitor has been disposed.</summary>
		/// <value>Whether or not this monitor has been disposed.</value>
		bool Disposed { get; }

		/// <summary>Gets the Id of this monitor.</summary>
		/// <value>The Id of this monitor.</value>
		int Id { get; }

		/// <summary>Gets the settings for this monitor.</summary>
		/// <value>The monitor settings for this monitor.</value>
		MonitorSettings Settings { get; }

		/// <summary>Gets or sets whether or not the monitor is enabled.</summary>
		/// <value>Whether or not the monitor is enabled.</value>
		bool Enabled { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Resets the state of the monitor to the success state. This is so that
		/// no messages are sent, so the server can have monitoring paused then
		/// re-activated. This allows checking for recovery messages.
		/// </summary>
		void Reset();

		#endregion
	}
}
