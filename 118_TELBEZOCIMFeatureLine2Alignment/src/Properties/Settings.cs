// The add-in's user settings (the main window's place and size and whether to keep them), kept by .NET's settings
// provider in the user's configuration; written from the forms that read them.
using System.Configuration;
using System.Drawing;

namespace TELBEZO.CIM.FeatureLine2Alignment.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>True until the settings of an earlier version have been taken over (Upgrade).</summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UpdateRequired { get => (bool)this[nameof(UpdateRequired)]; set => this[nameof(UpdateRequired)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RememberLastWindowSizeAndPosition { get => (bool)this[nameof(RememberLastWindowSizeAndPosition)]; set => this[nameof(RememberLastWindowSizeAndPosition)] = value; }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point MainFormWindowPosition { get => (Point)this[nameof(MainFormWindowPosition)]; set => this[nameof(MainFormWindowPosition)] = value; }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Size MainFormWindowSize { get => (Size)this[nameof(MainFormWindowSize)]; set => this[nameof(MainFormWindowSize)] = value; }
    }
}
