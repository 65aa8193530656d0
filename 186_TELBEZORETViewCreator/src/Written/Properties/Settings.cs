// The add-in's older user settings store (settings.config), written from its callers: UserSettings copies these values
// once into its own XML file.
using System.Configuration;
using System.Drawing;

namespace TELBEZO.RET.ViewCreator.Properties
{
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

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoSaveProject { get => (bool)this[nameof(AutoSaveProject)]; set => this[nameof(AutoSaveProject)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool AskBeforeRefreshingElevationSectionDetailTab { get => (bool)this[nameof(AskBeforeRefreshingElevationSectionDetailTab)]; set => this[nameof(AskBeforeRefreshingElevationSectionDetailTab)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool AskBeforeRefreshingSheetTab { get => (bool)this[nameof(AskBeforeRefreshingSheetTab)]; set => this[nameof(AskBeforeRefreshingSheetTab)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RefreshElevationSectionDetailTab { get => (bool)this[nameof(RefreshElevationSectionDetailTab)]; set => this[nameof(RefreshElevationSectionDetailTab)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RefreshSheetTab { get => (bool)this[nameof(RefreshSheetTab)]; set => this[nameof(RefreshSheetTab)] = value; }
    }
}
