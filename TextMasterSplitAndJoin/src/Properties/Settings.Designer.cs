namespace TextMasterSplitAndJoin.Properties
{
    /// <summary>
    /// The user's settings: the window reopened at start, the welcome window, and what mailing the parts needs.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The window used last: "SPLIT" or "JOIN"
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string Open
        {
            get { return (string)this["Open"]; }
            set { this["Open"] = value; }
        }

        /// <summary>
        /// The welcome window shows at start while this is true
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("True")]
        public bool Welcome
        {
            get { return (bool)this["Welcome"]; }
            set { this["Welcome"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string SmtpServer
        {
            get { return (string)this["SmtpServer"]; }
            set { this["SmtpServer"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("25")]
        public int SmtpPort
        {
            get { return (int)this["SmtpPort"]; }
            set { this["SmtpPort"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string SmtpSender
        {
            get { return (string)this["SmtpSender"]; }
            set { this["SmtpSender"] = value; }
        }
    }
}
