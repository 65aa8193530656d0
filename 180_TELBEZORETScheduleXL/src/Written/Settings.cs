using System.Configuration;
using System.Drawing;

namespace TELBEZO.RET.ScheduleXL.Properties
{
    /// <summary>
    /// The application settings the user's settings were first made from (UserSettings.Reload reads them when the user
    /// has no settings file yet); Properties.Settings is in no folder, so it is written here with those members.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        internal static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UpdateRequired { get => (bool)this[nameof(UpdateRequired)]; set => this[nameof(UpdateRequired)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RememberLastWindowSizeAndPosition { get => (bool)this[nameof(RememberLastWindowSizeAndPosition)]; set => this[nameof(RememberLastWindowSizeAndPosition)] = value; }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point MainFormWindowPosition { get => (Point)this[nameof(MainFormWindowPosition)]; set => this[nameof(MainFormWindowPosition)] = value; }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Size MainFormWindowSize { get => (Size)this[nameof(MainFormWindowSize)]; set => this[nameof(MainFormWindowSize)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool AutoUpdateByDefault { get => (bool)this[nameof(AutoUpdateByDefault)]; set => this[nameof(AutoUpdateByDefault)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UsePrintAreaByDefault { get => (bool)this[nameof(UsePrintAreaByDefault)]; set => this[nameof(UsePrintAreaByDefault)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseScheduleByDefault { get => (bool)this[nameof(UseScheduleByDefault)]; set => this[nameof(UseScheduleByDefault)] = value; }
    }
}
