// The settings the shared-parameter dialog reads by the bare name Settings (inside this namespace the name would
// otherwise find Revit's Settings): the add-in's Properties.Settings, which also holds the dialog's texts.
namespace TELBEZO.RET.SpreadsheetLink
{
    internal static class Settings
    {
        internal static Properties.Settings Default => Properties.Settings.Default;
    }
}
