using TELBEZO.CIM.StyleManager.Settings;

namespace TELBEZO.CIM.StyleManager.Properties
{
    /// <summary>The add-in's settings store (written from its caller): saving it saves the user's settings.</summary>
    internal sealed class Settings
    {
        internal static Settings Default { get; } = new Settings();

        internal void Save() => UserSettings.GetInstance().Save();
    }
}
