using System.Configuration;

namespace TELBEZO.CIM.EarthworkProcessor.Properties
{
    /// <summary>
    /// The add-in's application settings (written from its caller, which saves them); it holds no setting of its own.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        internal static Settings Default { get; } = (Settings)Synchronized(new Settings());
    }
}
