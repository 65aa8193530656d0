using System.Configuration;
using System.Drawing;

namespace TELBEZO.CIM.LayerTrace.Properties
{
    /// <summary>The user's settings: the main window's last place and size, kept when the options say so.</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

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
