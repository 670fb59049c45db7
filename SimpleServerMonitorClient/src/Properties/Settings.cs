using System.Configuration;

namespace SimpleServerMonitor.Client.Properties
{
    /// <summary>
    /// The user's settings of the local alerts (pop-up, sound, launch), saved per user.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool PopUp_Enabled { get { return (bool)this["PopUp_Enabled"]; } set { this["PopUp_Enabled"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool PopUp_AutoClose { get { return (bool)this["PopUp_AutoClose"]; } set { this["PopUp_AutoClose"] = value; } }

        /// <summary>Seconds before an auto-closing pop-up closes.</summary>
        [UserScopedSetting, DefaultSettingValue("30")]
        public int PopUp_Timeout { get { return (int)this["PopUp_Timeout"]; } set { this["PopUp_Timeout"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool PopUp_OpenApp { get { return (bool)this["PopUp_OpenApp"]; } set { this["PopUp_OpenApp"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Sound_Enabled { get { return (bool)this["Sound_Enabled"]; } set { this["Sound_Enabled"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Sound_File { get { return (string)this["Sound_File"]; } set { this["Sound_File"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Launch_Enabled { get { return (bool)this["Launch_Enabled"]; } set { this["Launch_Enabled"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Launch_Command { get { return (string)this["Launch_Command"]; } set { this["Launch_Command"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Launch_Options { get { return (string)this["Launch_Options"]; } set { this["Launch_Options"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Launch_UseShell { get { return (bool)this["Launch_UseShell"]; } set { this["Launch_UseShell"] = value; } }
    }
}
