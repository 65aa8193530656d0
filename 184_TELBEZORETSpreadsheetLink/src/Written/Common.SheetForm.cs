// Common's members the spreadsheet window and its dialogs call and no piece holds (group 21c), written from their
// callers: the product and host data the analytics session is opened with, the column of a sheet's category cell, the
// appearance (material colour) category, the import of one sheet (ImportFunctions.ImportFromExcel) and the template
// workbook's load, the silent-mode and count-refresh flags, and the key the shared parameters library is opened with.
using System;
using Autodesk.Revit.DB;
using Infragistics.Win.UltraWinProgressBar;
using SpreadsheetGear;
using TELBEZO.Products.Data;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class Common
    {
        // The product (its deployment data) and the add-in's id and name.
        internal static ProductDeploymentData GetExcelProduct() => ProductPathAndDeploymentData;
        internal static Guid? SpreadsheetLinkAllVersionsId => ProductIdGuid;
        internal static string GetSpreadsheetLinkExcelAppName() => GetCurrentProductName();

        // The host's version, sub-version, build and language (AutodeskAppInfo's four values, in its order).
        private static Autodesk.Revit.ApplicationServices.Application HostApplication => CommandData.Application.Application;
        internal static string IsConstructionCloudAppSwitch() => HostApplication.VersionNumber;
        internal static string HasValidEntitlement() => HostApplication.SubVersionNumber;
        internal static string GetAutodeskEntitlement() => HostApplication.VersionBuild;
        internal static string GetEntitlementExpirationDate() => HostApplication.Language.ToString();

        /// <summary>The column of a category sheet's id cell in row 1 (A2, where FormatCategoryHeaderBlock writes it).</summary>
        internal static int GetSheetDisciplineCategoryColIndex() => 0;

        /// <summary>The category whose sheets carry appearance (material) colours.</summary>
        internal static string GetAppearanceCategory() => CategoryFunctions.GetCategory(Document, BuiltInCategory.OST_Materials)?.Name ?? string.Empty;

        /// <summary>No question or result dialog is shown while set (a run without a user).</summary>
        internal static bool SilentMode { get; set; }
        internal static bool IsSilentMode() => SilentMode;

        /// <summary>Whether the data set counts are refreshed as rows change (off while an import runs).</summary>
        internal static bool RefreshDatasetCounts { get; private set; } = true;
        internal static void SetRefreshDatasetCounts(bool refresh) => RefreshDatasetCounts = refresh;

        /// <summary>The key SharedParametersFileTools is opened with (the library's own).</summary>
        internal static string isRetailerEncoding => "SharedParametersFileTools";

        internal static SheetImport ImportExportFunctions { get; } = new SheetImport();
        internal static TemplateWorksheetLoader TemplateSpreadSheetHandler { get; } = new TemplateWorksheetLoader();

        /// <summary>One sheet's edits written to the model (ImportFunctions.ImportFromExcel), its counts added to the totals: new
        /// elements, parameters written, system parameters left alone, elements removed (the rows marked for deletion) and
        /// parameter writes that failed.</summary>
        internal sealed class SheetImport
        {
            internal void UpdateSingleSheet(IWorksheet worksheet, UltraProgressBar progressBar, ref int created, ref int updated,
                ref int ignored, ref int deleted, ref int failed)
                => ImportFunctions.ImportFromExcel(worksheet, Document, progressBar, ref updated, ref failed, ref created, ref deleted, ref ignored);
        }

        /// <summary>The template workbook kept in the settings, opened in the spreadsheet window.</summary>
        internal sealed class TemplateWorksheetLoader
        {
            internal void LoadTemplateWorksheet(string path, UserSettings2DS settings)
            {
                SettingsFunctions.SetTemplateWorksheetPath(path, settings);
                IWorkbookSet workbookSet = FormSpreadsheet.ActiveWorkbookSet;
                workbookSet.GetLock();
                try
                {
                    workbookSet.Workbooks.Close();
                    workbookSet.Workbooks.Open(path);
                }
                finally
                {
                    workbookSet.ReleaseLock();
                }
            }
        }
    }
}
