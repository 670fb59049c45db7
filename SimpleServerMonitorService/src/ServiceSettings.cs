using System;
using System.Globalization;
using Microsoft.Win32;
using SimpleServerMonitor.Service.Properties;

namespace SimpleServerMonitor.Service
{
	/// <summary>
	/// The service's values, kept under the engine's registry key; a value never written reads as empty.
	/// </summary>
	static class ServiceSettings
	{
		public static string ConfigFile
		{
			get { return Get("ConfigFile"); }
			set { Set("ConfigFile", value); }
		}

		public static string Version
		{
			get { return Get("Version"); }
			set { Set("Version", value); }
		}

		public static string LicenseCode
		{
			get { return Get("LicenseCode"); }
			set { Set("LicenseCode", value); }
		}

		/// <summary>Gets or sets the UTC time of the first run; never written, it reads as <see cref="DateTime.MinValue"/>.</summary>
		public static DateTime FirstTime
		{
			get
			{
				DateTime time;
				return DateTime.TryParse(Get("FirstTime"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out time) ? time : DateTime.MinValue;
			}
			set { Set("FirstTime", value.ToString("o", CultureInfo.InvariantCulture)); }
		}

		private static string Get(string name)
		{
			return Registry.GetValue(Resources.RegistryKey, name, null) as string ?? string.Empty;
		}

		private static void Set(string name, string value)
		{
			// Closing the key writes the value out at once; mono-service ends right after OnStop.
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Resources.RegistryKey.Substring(Registry.LocalMachine.Name.Length + 1)))
			{
				key.SetValue(name, value);
			}
		}
	}
}
