namespace SimpleServerMonitor.Reporters
{
	/// <summary>
	/// Defines settings for the text file reported.
	/// </summary>
	public interface ILogSettings : IReporterSettings
	{
		/// <summary>
		/// Gets or sets the directory to log the file to.
		/// </summary>
		/// <value>The directory to log the file to</value>
		string Directory { get; set; }
	}
}
