// Common (019): the members its callers name that no piece holds, written from their calls.
namespace TELBEZO.CIM.SheetGenerator
{
    internal static partial class Common
    {
        /// <summary>The text the user settings file's name starts with (UserSettings: prefix + "SheetGeneratorSettings.xml"); none.</summary>
        internal static string GetSettingsFilePrefix() => string.Empty;
    }
}
