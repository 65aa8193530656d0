// The settings' texts (Localization.resx), read by name or by key; written here, as no folder holds them.
using System.Resources;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal static partial class Localization
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("TELBEZO.RET.SpreadsheetLink.Localization", typeof(Localization).Assembly);

        internal static string DataSetForSettingsToLoadMainStr => ResourceManager.GetString(nameof(DataSetForSettingsToLoadMainStr));
        internal static string DialogFilterUserSettingsFilesFormatStr => ResourceManager.GetString(nameof(DialogFilterUserSettingsFilesFormatStr));
        internal static string ExceptionTemplateWorksheetFileNotFoundFormatStr => ResourceManager.GetString(nameof(ExceptionTemplateWorksheetFileNotFoundFormatStr));
        internal static string FileDialogExportTitleRevitSpreadsheetLinkFormatStr => ResourceManager.GetString(nameof(FileDialogExportTitleRevitSpreadsheetLinkFormatStr));
        internal static string FileDialogTitleImportRevitSpreadsheetLinkFormatStr => ResourceManager.GetString(nameof(FileDialogTitleImportRevitSpreadsheetLinkFormatStr));
        internal static string MapFieldSchemaBuilderDocumentationForRevitModelStr => ResourceManager.GetString(nameof(MapFieldSchemaBuilderDocumentationForRevitModelStr));
        internal static string MessageInSettingsVersionNoGreaterThanAddInVersionFromFileStr => ResourceManager.GetString(nameof(MessageInSettingsVersionNoGreaterThanAddInVersionFromFileStr));
        internal static string MessageInSettingsVersionNoGreaterThanAddInVersionFromProjectStr => ResourceManager.GetString(nameof(MessageInSettingsVersionNoGreaterThanAddInVersionFromProjectStr));
        internal static string RevitProjectDoesNotContainPhases => ResourceManager.GetString(nameof(RevitProjectDoesNotContainPhases));
        internal static string SchemaForSettingsToLoadMainStr => ResourceManager.GetString(nameof(SchemaForSettingsToLoadMainStr));
        internal static string TaskDialogExportSettingsCompleteMainContentFormatStr => ResourceManager.GetString(nameof(TaskDialogExportSettingsCompleteMainContentFormatStr));
        internal static string TaskDialogExportSettingsCompleteMainInstruction => ResourceManager.GetString(nameof(TaskDialogExportSettingsCompleteMainInstruction));
        internal static string TaskDialogExportSettingsCompleteTitle => ResourceManager.GetString(nameof(TaskDialogExportSettingsCompleteTitle));
        internal static string TaskDialogFileNotFoundTitle => ResourceManager.GetString(nameof(TaskDialogFileNotFoundTitle));
        internal static string TaskDialogImportSettingsTitle => ResourceManager.GetString(nameof(TaskDialogImportSettingsTitle));
        internal static string TaskDialogMessageFileNotFoundFormatStr => ResourceManager.GetString(nameof(TaskDialogMessageFileNotFoundFormatStr));
        internal static string TaskDialogMessageSettingsFileShouldBeSpecifiedWithFullPathFormatStr => ResourceManager.GetString(nameof(TaskDialogMessageSettingsFileShouldBeSpecifiedWithFullPathFormatStr));
        internal static string TaskDialogNoSettingsMainContent => ResourceManager.GetString(nameof(TaskDialogNoSettingsMainContent));
        internal static string TaskDialogNoSettingsTitle => ResourceManager.GetString(nameof(TaskDialogNoSettingsTitle));
        internal static string TaskDialogNoSettingsUploadedToRevitProjectMainContentFormatStr => ResourceManager.GetString(nameof(TaskDialogNoSettingsUploadedToRevitProjectMainContentFormatStr));
        internal static string TaskDialogNoSettingsUploadedToRevitProjectTitle => ResourceManager.GetString(nameof(TaskDialogNoSettingsUploadedToRevitProjectTitle));
        internal static string TaskDialogOverwriteCurrentSettingsForUploadToUserCommonSettingMainContent => ResourceManager.GetString(nameof(TaskDialogOverwriteCurrentSettingsForUploadToUserCommonSettingMainContent));
        internal static string TaskDialogOverwriteCurrentSettingsMainContent => ResourceManager.GetString(nameof(TaskDialogOverwriteCurrentSettingsMainContent));
        internal static string TaskDialogOverwriteCurrentSettingsTitle => ResourceManager.GetString(nameof(TaskDialogOverwriteCurrentSettingsTitle));
        internal static string TaskDialogSaveCopiedSettingsToThisSpreadsheetMainContent => ResourceManager.GetString(nameof(TaskDialogSaveCopiedSettingsToThisSpreadsheetMainContent));
        internal static string TaskDialogSaveCopiedSettingsToThisSpreadsheetMainInstruction => ResourceManager.GetString(nameof(TaskDialogSaveCopiedSettingsToThisSpreadsheetMainInstruction));
        internal static string TaskDialogSaveCopiedSettingsToThisSpreadsheetTitle => ResourceManager.GetString(nameof(TaskDialogSaveCopiedSettingsToThisSpreadsheetTitle));
        internal static string TaskDialogSaveSettingsToThisSpreadsheetMainContent => ResourceManager.GetString(nameof(TaskDialogSaveSettingsToThisSpreadsheetMainContent));
        internal static string TaskDialogSaveSettingsToThisSpreadsheetMainInstruction => ResourceManager.GetString(nameof(TaskDialogSaveSettingsToThisSpreadsheetMainInstruction));
        internal static string TaskDialogSaveSettingsToThisSpreadsheetTitle => ResourceManager.GetString(nameof(TaskDialogSaveSettingsToThisSpreadsheetTitle));

        internal static string GetString(string name) => ResourceManager.GetString(name) ?? name;
    }
}
