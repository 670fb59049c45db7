using System;
using System.Globalization;
using System.Text;
using Microsoft.Win32;
using SimpleServerMonitor.Keys;

namespace SimpleServerMonitor
{
	/// <summary>
	/// Checks the licence code of the installation, or the trial period counted from the first run.
	/// Served to clients over .NET Remoting.
	/// </summary>
	public sealed class LicenseManager : MarshalByRefObject, ILicenseManager
	{
		#region Fields

		/// <summary>The length of the trial period in days.</summary>
		public const int TrialDays = 30;

		private readonly string registryKey;
		private readonly int subKey;
		private readonly uint keySeed;
		private LicenseStatus status = LicenseStatus.NotValid;
		private DateTime firstTime = DateTime.UtcNow;

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="registryKey">The registry key the licence code is stored under.</param>
		/// <param name="subKey">The product's sub key of the code check.</param>
		/// <param name="keySeed">The seed of the code check.</param>
		public LicenseManager(string registryKey, int subKey, uint keySeed)
		{
			this.registryKey = registryKey;
			this.subKey = subKey;
			this.keySeed = keySeed;
		}

		#endregion

		#region Properties

		/// <summary>Gets the status of the licence.</summary>
		public LicenseStatus Status
		{
			get { return status; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Validates a licence code, else the trial period counted from <paramref name="firstTime"/>.
		/// </summary>
		/// <param name="licenseCode">The licence code, possibly empty.</param>
		/// <param name="firstTime">The UTC time of the first run.</param>
		/// <returns>The status of the licence.</returns>
		public LicenseStatus ValidateLicense(string licenseCode, DateTime firstTime)
		{
			this.firstTime = firstTime;
			if (IsValidCode(licenseCode))
			{
				status = LicenseStatus.Valid;
			}
			else
			{
				status = GetDaysRemaining() > 0 ? LicenseStatus.NotValid : LicenseStatus.Expired;
			}
			return status;
		}

		/// <summary>Gets the number of days remaining in the trial, or -1 when licensed.</summary>
		public int GetDaysRemaining()
		{
			if (status == LicenseStatus.Valid)
			{
				return -1;
			}
			double days = TrialDays - (DateTime.UtcNow - firstTime).TotalDays;
			return days > 0 ? (int)Math.Ceiling(days) : 0;
		}

		/// <summary>Stores a licence code that passes the check.</summary>
		/// <param name="licenseCode">The licence code.</param>
		/// <returns>Whether or not the licence was registered.</returns>
		public bool RegisterLicense(string licenseCode)
		{
			if (!IsValidCode(licenseCode))
			{
				return false;
			}
			Registry.SetValue(registryKey, "LicenseCode", licenseCode);
			status = LicenseStatus.Valid;
			return true;
		}

		/// <summary>
		/// A code is sixteen hex digits, dashes aside: an eight digit serial and its eight digit
		/// check, which the Adler-32 and FNV-1a sums of the serial and sub key give with the seed.
		/// </summary>
		private bool IsValidCode(string licenseCode)
		{
			if (string.IsNullOrEmpty(licenseCode))
			{
				return false;
			}
			string code = licenseCode.Replace("-", string.Empty).Trim().ToUpperInvariant();
			uint check;
			if (code.Length != 16 || !uint.TryParse(code.Substring(8), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out check))
			{
				return false;
			}
			byte[] serial = Encoding.ASCII.GetBytes(code.Substring(0, 8) + subKey.ToString(CultureInfo.InvariantCulture));
			uint expected = new Adler32().Compute(serial) ^ new Fnv1a().Compute(serial) ^ keySeed;
			return check == expected;
		}

		/// <summary>
		/// Gives the remoted licence manager an infinite lease.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		#endregion
	}
}
