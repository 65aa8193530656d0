// FormAdvancedSaveSettings' choice, as SettingsFunctions reads it: save to a settings file (else to the project).
namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormAdvancedSaveSettings
    {
        internal bool IsSaveToFileSelected() => _ckbSaveToUserSettingsFile.Checked;
    }
}
