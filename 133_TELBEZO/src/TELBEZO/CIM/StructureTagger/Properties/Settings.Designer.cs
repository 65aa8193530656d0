// The add-in's user settings (Settings.settings was not in the tree): the values its callers read and write.
namespace TELBEZO.CIM.StructureTagger.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UpdateRequired { get => (bool)this["UpdateRequired"]; set => this["UpdateRequired"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool RememberLastWindowSizeAndPosition { get => (bool)this["RememberLastWindowSizeAndPosition"]; set => this["RememberLastWindowSizeAndPosition"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0, 0")]
        public global::System.Drawing.Point MainFormWindowPosition { get => (global::System.Drawing.Point)this["MainFormWindowPosition"]; set => this["MainFormWindowPosition"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0, 0")]
        public global::System.Drawing.Size MainFormWindowSize { get => (global::System.Drawing.Size)this["MainFormWindowSize"]; set => this["MainFormWindowSize"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool AllowProfileViewSelection { get => (bool)this["AllowProfileViewSelection"]; set => this["AllowProfileViewSelection"] = value; }
    }
}
