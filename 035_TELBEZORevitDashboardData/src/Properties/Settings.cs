namespace TELBEZO.Revit.DashboardData.Properties {
    // The assembly's settings its table adapters read: the dashboard database's connection string.
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RevitDashboardConnectionString {
            get { return ((string)(this["RevitDashboardConnectionString"])); }
        }
    }
}
