// Written from its caller, OptionsWindow (005), which saves the add-in's application settings when the user accepts
// the options; the add-in's own options are kept in UserSettings, so these settings hold none of their own.
using System.Configuration;

namespace TELBEZO.CIM.AutoGrader.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());
    }
}
