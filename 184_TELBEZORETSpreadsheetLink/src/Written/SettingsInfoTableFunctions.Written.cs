// The settings' info row brought up to date as the settings are saved: made on first use (GetSettingsInfoRow), then
// stamped with the time of the save.
using System;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class SettingsInfoTableFunctions
    {
        internal static void UpdateSettingsInfoInSettingsFile(Document doc, UserSettings2DS userSettingsDS)
            => GetSettingsInfoRow(doc, userSettingsDS).Saved = DateTime.Now;
    }
}
