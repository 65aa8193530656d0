// FormMain's members the settings loaders (SettingsFunctions) call: the saved settings file put at the top of the
// recent files (AddRecentSettingsFile), the settings set emptied before a file is read into it, the loaded settings
// applied to the listing (ApplyProfileSettings), and the category item the window works on.
namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormMain
    {
        internal void RemoveAndInsertFileAtTopOfList(string filePath, bool insertFirst) => AddRecentSettingsFile(filePath, insertFirst);

        internal void ClearDataset2(bool clearSettings, bool clearLists, bool clearControls, UserSettings2DS settings)
        {
            if (clearSettings) settings.Clear();
        }

        internal void SetSettings(UserSettings2DS settings)
        {
            currentSettings = settings;
            ApplyProfileSettings(settings);
        }

        internal CategoryItem GetCurrentCategoryItem() => CurrentCategoryItem;
    }
}
