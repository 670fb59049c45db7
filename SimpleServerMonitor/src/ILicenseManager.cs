namespace SimpleServerMonitor
{
	/// <summary>
	/// The state of the license.
	/// </summary>
	public enum LicenseStatus
	{
		/// <summary>The license has expired.</summary>
		Expired,
		/// <summary>The license is invalid.</summary>
		NotValid,
		/// <summary>The license is good.</summary>
		Valid
	}

	/// <summary>Manages the status of the current installation.</summary>
	public interface ILicenseManager
	{
		#region Properties

		/// <summary>
		/// Gets the status of the license.
		/// </summary>
		/// <value>The status of the license.</value>
		LicenseStatus Status { get; }

		#endregion

		#region Methods

		/// <summary>Gets the number of days remaining for the trial period. If there is no trial period, or the license is activated a negative value is returned.</summary>
		/// <returns>The number of days remaining in the license, or a negative value if not applicable.</returns>
		int GetDaysRemaining();

		/// <summary>Registers the license.</summary>
		/// <param name="licenseCode">The license code.</param>
		/// <returns>Whether or not the license was registered.</returns>
		bool RegisterLicense(string licenseCode);

		#endregion
	}
}
