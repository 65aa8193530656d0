namespace TELBEZO.RET.QuickSelect.Properties {

    /// <summary>
    /// Application settings of earlier builds, read once to fill a new UserSettings file (the designer file is
    /// missing; written with the settings UserSettings reads).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default => defaultInstance;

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
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ZoomToFitSelectedElements {
            get { return ((bool)(this["ZoomToFitSelectedElements"])); }
            set { this["ZoomToFitSelectedElements"] = value; }
        }
    }
}
