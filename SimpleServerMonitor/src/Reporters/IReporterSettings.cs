using System;

namespace SimpleServerMonitor.Reporters
{
	/// <summary>
	/// Main settings interface for reporters.
	/// </summary>
	public interface IReporterSettings
	{
		/// <summary>
		/// Gets or sets whether the reporter is enabled.
		/// </summary>
		bool Enabled { get; set; }

		/// <summary>Occurs when the reporter settings have changed.</summary>
		event EventHandler<EventArgs> SettingsChanged;
	}
}
