namespace TELBEZO.RET.RevisionManager.Properties {
    
    /// <summary>
    /// Application settings of earlier builds, read once to fill a new UserSettings file (the designer file is
    /// missing; written with the settings UserSettings reads).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpdateRequired {
            get { return ((bool)(this["UpdateRequired"])); }
            set { this["UpdateRequired"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RememberLastWindowSizeAndPosition {
            get { return ((bool)(this["RememberLastWindowSizeAndPosition"])); }
            set { this["RememberLastWindowSizeAndPosition"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point MainFormWindowPosition {
            get { return ((global::System.Drawing.Point)(this["MainFormWindowPosition"])); }
            set { this["MainFormWindowPosition"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size MainFormWindowSize {
            get { return ((global::System.Drawing.Size)(this["MainFormWindowSize"])); }
            set { this["MainFormWindowSize"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string CheckedString {
            get { return ((string)(this["CheckedString"])); }
            set { this["CheckedString"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UncheckedString {
            get { return ((string)(this["UncheckedString"])); }
            set { this["UncheckedString"] = value; }
        }
    }
}
