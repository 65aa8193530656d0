using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win.UltraWinTree;
using TELBEZO.Licensing.Client;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.UserControls;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;
using TELBEZO.Revit.PrintingTools;
using TELBEZO.Products.Data;
using View = Autodesk.Revit.DB.View;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace TELBEZO.RET.PlotterAndExporter
{
    // Members RevitDocumentFunctions's callers use that no piece declares, written from those calls.
    partial class RevitDocumentFunctions
    {
        // The document under the other names the exports and forms read it by.
        internal object ActiveViewOrLeftmostViewOnActiveSheetOfActiveDocument() { return default; }
        internal void AddInvalidFileNameParametersToListForCommonDisplay(object viewFileNamingParameterList, string currentDateFormat) { }
        internal void AddMissingFileNamingParametersIfNeeded(List<FileNamingParameter> exportDWFDWFxSettingsFileNamingParameters_View, string dateFormat) { }
        internal string AutoCalloutSheetNumberParamName { get; set; }
        internal string BaseDrawingElementIdParamName { get; set; }
        internal object DashboardDSParameterFiltering { get; set; }
        internal void DetermineCombinedParameterInformation(List<FileNamingParameter> generalParamsCombined, string m_DateFormat) { }
        internal List<FileNamingParameter> DetermineFamilyTreeViewItems() { return default; }
        internal void GenerateFileNameExamples(List<FileNamingParameter> alViewFileNameParams, string m_sLastUsedFileNameDateFormat) { }
        internal List<FileNamingParameter> GetAllFileNameParameters(string m_dateFormat) { return default; }
        internal List<FileNamingParameter> GetAllValueGenerators(string m_DateFormat) { return default; }
        internal object GetAllViewSets() { return default; }
        internal object GetAllViews() { return default; }
        internal List<FileNamingParameter> GetAvailableExtraFileNamingParameters(string m_DateFormat) { return default; }
        internal List<FileNamingParameter> GetAvailableSheetFileNamingParameters() { return default; }
        internal DashboardDS GetAvailableSheetParameters() { return default; }
        internal List<FileNamingParameter> GetAvailableViewFileNamingParameters() { return default; }
        internal DashboardDS GetAvailableViewParameters() { return default; }
        internal object GetCombinedFileNamingParameters() { return default; }
        internal object GetCurrentRevitDocumentPath() { return default; }
        internal object GetCurrentRevitDocumentTitle() { return default; }
        internal List<FileNamingParameter> GetDefaultFileNamingParameters(string m_sLastUsedFileNameDateFormat) { return default; }
        internal object GetDocumentName() { return default; }
        internal object GetExampleSheetData() { return default; }
        internal object GetExampleViewData() { return default; }
        internal List<FileNamingParameter> GetExportDWFDWFxSettingsFileNamingOptionsDefaultConfig(string dateFormat) { return default; }
        internal object GetFileNamingParametersForPDF(string currentDateFormat) { return default; }
        internal List<FileNamingParameter> GetFileNamingParametersFromFileName(string m_sDefaultExportTextFileNameWithoutExtension) { return default; }
        internal object GetFilePath() { return default; }
        internal List<FileNamingParameter> GetIFCViewDefaultFileNameParameters(string dateFormatString) { return default; }
        internal List<FileNamingParameter> GetListOfFileNamingParameters(string m_dateTimeFormat) { return default; }
        internal List<FileNamingParameter> GetProject() { return default; }
        internal Document GetProjectUnits() { return default; }
        internal object GetSheetDocumentNames() { return default; }
        /// <summary>A sheet's number and name ("A101 / Plan"); a view's name alone.</summary>
        internal static string GetSheetNumberAndNameForDisplay(DashboardDS.ProjectViewRow projectViewRow)
        {
            string sheetNumber = GetProjectViewSheetNumber(projectViewRow);
            return string.IsNullOrWhiteSpace(sheetNumber) ? projectViewRow.Name : sheetNumber + @" / " + projectViewRow.Name;
        }
        internal object GetViewDocumentNames() { return default; }
        internal List<FileNamingParameter> GetViewFileNameParameters(string m_exampleDateFormat) { return default; }
        internal object GetViewFileNamingParameters() { return default; }
        internal static string LPOIIMFBOMFONBGKDGFAIEHLKJBPBBKLKDKJ(DashboardDS.ProjectViewRow viewRow) { return GetProjectViewSheetNumber(viewRow); }
        internal void MergeUnsavedParameterValues(List<FileNamingParameter> viewFilenameParameters, string m_dateFormat) { }
        internal void RefreshFileNamingParameters(List<FileNamingParameter> viewFileNamingParameters, string m_DateFormat) { }
        internal void RemoveAllParametersWhoColUsedInExportOverride(List<FileNamingParameter> relevantViewParams, string m_exampleDateFormat) { }
        internal void RemoveDisallowedFileNamingParametersFromList(List<FileNamingParameter> viewParameterSequenceInFileName, string m_dateTimeFormat) { }
        internal void ReplaceFileNameParameters(List<FileNamingParameter> viewFileNameParameters, string m_sDefaultExportTextFileNameWithoutExtension) { }
        internal object RevitDocDisplayUnits { get; set; }
        internal object RevitDocSymbol { get; set; }
        internal void SetDateFormat(string dateFormat) { DateFormat = dateFormat; }
        internal string DateFormat { get; private set; }
        internal void TDSUpdateListOfIndividualSourceFileNames(List<FileNamingParameter> viewTipFileNamingParameters, string dateFormatString) { }
        // The document's views and sheets and a sheet's name as the views tree shows them (obfuscated names).
        internal List<DashboardDS.ProjectViewRow> DANAONGPNCCODMJJFHNGLNLOMCIGCICKLNII() { return GetSheets(); }
        internal List<DashboardDS.ProjectViewRow> DHCNKBHJGNCPAOJFDGCGGICHDFJLHGLGFAKB() { return GetWorkingViews(); }
        internal string FMAJGPJEEAPHNKFFBJNJMBLDAKCMPJDCMBFO(DashboardDS.ProjectViewRow viewRow) { return GetProjectViewFriendlyName(viewRow); }
    }
}
