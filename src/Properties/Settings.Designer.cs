namespace TTR01U25.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MdbsPort
        {
            get { return ((string)(this["MdbsPort"])); }
            set { this["MdbsPort"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("115200")]
        public int MdbsBaud
        {
            get { return ((int)(this["MdbsBaud"])); }
            set { this["MdbsBaud"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int MdbsAddr
        {
            get { return ((int)(this["MdbsAddr"])); }
            set { this["MdbsAddr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int MdbsTout
        {
            get { return ((int)(this["MdbsTout"])); }
            set { this["MdbsTout"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MdbsMode
        {
            get { return ((int)(this["MdbsMode"])); }
            set { this["MdbsMode"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MdbsStop
        {
            get { return ((int)(this["MdbsStop"])); }
            set { this["MdbsStop"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int CurrPeriod
        {
            get { return ((int)(this["CurrPeriod"])); }
            set { this["CurrPeriod"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int ArchCount
        {
            get { return ((int)(this["ArchCount"])); }
            set { this["ArchCount"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TabIndex
        {
            get { return ((int)(this["TabIndex"])); }
            set { this["TabIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PathName
        {
            get { return ((string)(this["PathName"])); }
            set { this["PathName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int MainLeft
        {
            get { return ((int)(this["MainLeft"])); }
            set { this["MainLeft"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int MainTop
        {
            get { return ((int)(this["MainTop"])); }
            set { this["MainTop"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainWidth
        {
            get { return ((int)(this["MainWidth"])); }
            set { this["MainWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainHeight
        {
            get { return ((int)(this["MainHeight"])); }
            set { this["MainHeight"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MainMax
        {
            get { return ((bool)(this["MainMax"])); }
            set { this["MainMax"] = value; }
        }
    }
}
