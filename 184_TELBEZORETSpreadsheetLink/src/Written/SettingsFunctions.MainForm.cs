// SettingsFunctions' members FormMain's pieces call and no piece holds (group 21d), written from their callers.
using System.IO;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class SettingsFunctions
    {
        /// <summary>The form's document: its settings stored in the older format are carried over to the current storage.</summary>
        internal static void RegisterDocument(Document document)
        {
            if (document != null) RetrieveOldProjectSettingsSaveFormatForDocumentAndAddToCurrentSavingMechanism(document);
        }

        /// <summary>The settings written where they were last saved (the first recent settings file); without one, exported to a
        /// file the user picks.</summary>
        internal static void SaveSettings(UserSettings2DS settings)
        {
            System.Collections.Specialized.StringCollection recent = UserSettings.Default.LastSavedSettingsFilePath;
            if (recent != null && recent.Count > 0 && !string.IsNullOrEmpty(recent[0])) settings.WriteXml(recent[0]);
            else ExportSettings(settings);
        }

        /// <summary>A recent settings file picked from the menu: imported (ImportSettings checks the path).</summary>
        internal static UserSettings2DS LoadSettings(string settingsFile, UserSettings2DS settings) => ImportSettings(settingsFile, settings);

        internal static UserSettings2DS LoadUserSpecifiedFile(string settingsFile, UserSettings2DS settings, out bool validLoad)
        {
            UserSettings2DS loaded = string.IsNullOrWhiteSpace(settingsFile) ? null : ImportSettings(settingsFile, settings);
            validLoad = loaded != null;
            return loaded;
        }

        /// <summary>The settings the express launch read from the project (as XML) put into the current settings.</summary>
        internal static void LoadPreviouslyOpenedProject(UserSettings2DS settings, string settingsXml, out bool validLoad)
        {
            validLoad = false;
            if (string.IsNullOrWhiteSpace(settingsXml)) return;
            UpdateCurrentSettingsDatasetWithSettingsXmlStr(settings, settingsXml, out bool _);
            validLoad = settings.Category.Rows.Count > 0;
        }

        /// <summary>Every setting back to its default: the settings emptied.</summary>
        internal static void ResetAllSettings(UserSettings2DS settings)
        {
            settings.Clear();
            settings.AcceptChanges();
        }
    }
}

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class SettingsFunctions
    {
        // The model's links (its Revit link types): loaded again (activated, enabled) or unloaded for this session
        // (deactivated, disabled), so their elements are in or out of what the collectors see.
        internal static void ActivateAllLinks(Document document, UserSettings2DS settings) => SetLinksLoaded(document, true);
        internal static void EnableAllLinks(UserSettings2DS settings) => SetLinksLoaded(Common.GetActiveDocument(), true);
        internal static void DeactivateAllLinks(Document document, UserSettings2DS settings) => SetLinksLoaded(document, false);
        internal static void DisableAllLinks(Document document, UserSettings2DS settings) => SetLinksLoaded(document, false);

        private static void SetLinksLoaded(Document document, bool loaded)
        {
            if (document == null) return;
            foreach (RevitLinkType linkType in new FilteredElementCollector(document).OfClass(typeof(RevitLinkType)))
            {
                if (loaded && linkType.LocallyUnloaded) linkType.Reload();
                linkType.LocallyUnloaded = !loaded;
            }
        }
    }
}
