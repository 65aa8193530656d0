// The product's texts (Strings.resx), read by name; Strings is in no folder, so it is written here (its hidden-string accessors are in Hidden.cs).
using System.Resources;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal static partial class Strings
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("TELBEZO.RET.SpreadsheetLink.Strings", typeof(Strings).Assembly);

        internal static string AS_Illustrative_Text => ResourceManager.GetString(nameof(AS_Illustrative_Text));
        internal static string CategorySpecialization => ResourceManager.GetString(nameof(CategorySpecialization));
        internal static string CommaSeparatedFileExtension => ResourceManager.GetString(nameof(CommaSeparatedFileExtension));
        internal static string ElementCreateFunctionsExceptionSingleNoCategory => ResourceManager.GetString(nameof(ElementCreateFunctionsExceptionSingleNoCategory));
        internal static string ElementCreateFunctionsExceptionSingleNotCreatable => ResourceManager.GetString(nameof(ElementCreateFunctionsExceptionSingleNotCreatable));
        internal static string ErrorCreatingElement => ResourceManager.GetString(nameof(ErrorCreatingElement));
        internal static string ExcelFileExportSuccessText_List => ResourceManager.GetString(nameof(ExcelFileExportSuccessText_List));
        internal static string ExcelFileExportWarningText_List => ResourceManager.GetString(nameof(ExcelFileExportWarningText_List));
        internal static string ExcelFileExtension => ResourceManager.GetString(nameof(ExcelFileExtension));
        internal static string ExcelMacroEnabledFileExtension => ResourceManager.GetString(nameof(ExcelMacroEnabledFileExtension));
        internal static string InputError => ResourceManager.GetString(nameof(InputError));
        internal static string Materials_Create => ResourceManager.GetString(nameof(Materials_Create));
        internal static string Materials_Custom => ResourceManager.GetString(nameof(Materials_Custom));
        internal static string Materials_Duplicate => ResourceManager.GetString(nameof(Materials_Duplicate));
        internal static string Materials_Error => ResourceManager.GetString(nameof(Materials_Error));
        internal static string Materials_InsertAll => ResourceManager.GetString(nameof(Materials_InsertAll));
        internal static string Materials_InsertYN => ResourceManager.GetString(nameof(Materials_InsertYN));
        internal static string Sheets_Create => ResourceManager.GetString(nameof(Sheets_Create));
        internal static string Sheets_InsertAll => ResourceManager.GetString(nameof(Sheets_InsertAll));
        internal static string Sheets_InsertYN => ResourceManager.GetString(nameof(Sheets_InsertYN));
        internal static string Sheets_SelectLevel => ResourceManager.GetString(nameof(Sheets_SelectLevel));
        internal static string Sheets_SelectStatus => ResourceManager.GetString(nameof(Sheets_SelectStatus));
        internal static string Sheets_SelectTitleblock => ResourceManager.GetString(nameof(Sheets_SelectTitleblock));
        internal static string SpreadSheetLinkAddSingleElementError => ResourceManager.GetString(nameof(SpreadSheetLinkAddSingleElementError));
        internal static string SpreadSheetLinkCategoryPositionName => ResourceManager.GetString(nameof(SpreadSheetLinkCategoryPositionName));
        internal static string SpreadSheetLinkDlgInstructionFileFound => ResourceManager.GetString(nameof(SpreadSheetLinkDlgInstructionFileFound));
        internal static string SpreadSheetLinkDlgTitleForSpreadsheet => ResourceManager.GetString(nameof(SpreadSheetLinkDlgTitleForSpreadsheet));
        internal static string SpreadSheetLinkSpreadsheetPrefix => ResourceManager.GetString(nameof(SpreadSheetLinkSpreadsheetPrefix));
        internal static string SpreadSheetLinkTaskDlgContentNoFileFound => ResourceManager.GetString(nameof(SpreadSheetLinkTaskDlgContentNoFileFound));
        internal static string SpreadSheetLinkTaskDlgInstructionNoFileFound => ResourceManager.GetString(nameof(SpreadSheetLinkTaskDlgInstructionNoFileFound));
        internal static string SpreadSheetLinkTaskDlgTitleNotFound => ResourceManager.GetString(nameof(SpreadSheetLinkTaskDlgTitleNotFound));
        internal static string SpreadSheetLinkUpdateFromSharedFailed => ResourceManager.GetString(nameof(SpreadSheetLinkUpdateFromSharedFailed));
        internal static string SpreadsheetAddSingleProjectParameterFailed => ResourceManager.GetString(nameof(SpreadsheetAddSingleProjectParameterFailed));
        internal static string SpreadsheetAddSingleSharedParameterFailed => ResourceManager.GetString(nameof(SpreadsheetAddSingleSharedParameterFailed));
        internal static string SpreadsheetAutoFilterToggleMenuItemAddFilters => ResourceManager.GetString(nameof(SpreadsheetAutoFilterToggleMenuItemAddFilters));
        internal static string SpreadsheetAutoFilterToggleMenuItemRemoveFilter => ResourceManager.GetString(nameof(SpreadsheetAutoFilterToggleMenuItemRemoveFilter));
        internal static string SpreadsheetExportWorkbookFileDlgConfirmationTitle => ResourceManager.GetString(nameof(SpreadsheetExportWorkbookFileDlgConfirmationTitle));
        internal static string SpreadsheetExportWorkbookFileDlgFailure => ResourceManager.GetString(nameof(SpreadsheetExportWorkbookFileDlgFailure));
        internal static string SpreadsheetExportWorkbookFileDlgFilter => ResourceManager.GetString(nameof(SpreadsheetExportWorkbookFileDlgFilter));
        internal static string SpreadsheetExportWorkbookFinderFailure => ResourceManager.GetString(nameof(SpreadsheetExportWorkbookFinderFailure));
        internal static string SpreadsheetImportGoNoGoDlgTitle => ResourceManager.GetString(nameof(SpreadsheetImportGoNoGoDlgTitle));
        internal static string SpreadsheetImportGoNoGoMainContent => ResourceManager.GetString(nameof(SpreadsheetImportGoNoGoMainContent));
        internal static string SpreadsheetProtectSheetMenuItemText => ResourceManager.GetString(nameof(SpreadsheetProtectSheetMenuItemText));
        internal static string SpreadsheetSaveExportFileDlg => ResourceManager.GetString(nameof(SpreadsheetSaveExportFileDlg));
        internal static string SpreadsheetSetupNoSharedParamDlgContent => ResourceManager.GetString(nameof(SpreadsheetSetupNoSharedParamDlgContent));
        internal static string SpreadsheetSetupNoSharedParamDlgTitle => ResourceManager.GetString(nameof(SpreadsheetSetupNoSharedParamDlgTitle));
        internal static string SpreadsheetSetupNoTemplateDefaultDialogTitle => ResourceManager.GetString(nameof(SpreadsheetSetupNoTemplateDefaultDialogTitle));
        internal static string SpreadsheetSetupNoTemplateLoadMessage => ResourceManager.GetString(nameof(SpreadsheetSetupNoTemplateLoadMessage));
        internal static string SpreadsheetSetupOpenNoTemplateLoadDialogTitle => ResourceManager.GetString(nameof(SpreadsheetSetupOpenNoTemplateLoadDialogTitle));
        internal static string SpreadsheetSetupOpenNoTemplateLoadMessageGeneric => ResourceManager.GetString(nameof(SpreadsheetSetupOpenNoTemplateLoadMessageGeneric));
        internal static string SpreadsheetUnProtectSheetMenuItemText => ResourceManager.GetString(nameof(SpreadsheetUnProtectSheetMenuItemText));
        internal static string SpreadsheetUpdateSharedLinkErrorLog => ResourceManager.GetString(nameof(SpreadsheetUpdateSharedLinkErrorLog));
        internal static string SpreadsheetUpdateSharedSheetStatsText2 => ResourceManager.GetString(nameof(SpreadsheetUpdateSharedSheetStatsText2));
        internal static string SpreadsheetWorkbookSpecialAddSingleElementToRevit => ResourceManager.GetString(nameof(SpreadsheetWorkbookSpecialAddSingleElementToRevit));
        internal static string SpreadsheetWorkbookSpecialAddSingleElementToRevitFailed => ResourceManager.GetString(nameof(SpreadsheetWorkbookSpecialAddSingleElementToRevitFailed));
        internal static string SpreadsheetWorkbookSpecialCantAddElementsToThisCategory => ResourceManager.GetString(nameof(SpreadsheetWorkbookSpecialCantAddElementsToThisCategory));
        internal static string TextFileExtension => ResourceManager.GetString(nameof(TextFileExtension));
        internal static string Views_InsertAll => ResourceManager.GetString(nameof(Views_InsertAll));
        internal static string Views_InsertYN => ResourceManager.GetString(nameof(Views_InsertYN));
    }
}
