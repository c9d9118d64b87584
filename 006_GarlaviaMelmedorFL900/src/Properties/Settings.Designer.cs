namespace Garlavia.Melmedor.FL900.Properties
{
    /// <summary>
    /// User settings of the FL900 driver: the connection last chosen in the connect dialog.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NeedsUpgrade
        {
            get { return ((bool)(this["NeedsUpgrade"])); }
            set { this["NeedsUpgrade"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CurrentPortName
        {
            get { return ((string)(this["CurrentPortName"])); }
            set { this["CurrentPortName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CurrentProtocol
        {
            get { return ((int)(this["CurrentProtocol"])); }
            set { this["CurrentProtocol"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CurrentBaudRate
        {
            get { return ((int)(this["CurrentBaudRate"])); }
            set { this["CurrentBaudRate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CurrentParity
        {
            get { return ((int)(this["CurrentParity"])); }
            set { this["CurrentParity"] = value; }
        }
    }
}
