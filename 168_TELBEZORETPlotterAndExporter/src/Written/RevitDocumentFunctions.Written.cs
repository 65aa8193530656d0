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
        internal void AddCustomTextToFileNaming(List<FileNamingParameter> combinedFileNaming, string combinedFileNameCustomText1, string combinedFileNameCustomText2, string dateFormat) { AddStandardProjectInfoFileNamingParametersToCache(combinedFileNaming, combinedFileNameCustomText1, combinedFileNameCustomText2, dateFormat); AddProjectInfoFileNamingParametersToCache(combinedFileNaming, dateFormat); }
        internal void AddCustomTextToFileNaming(List<FileNamingParameter> exportFileNaming, View itemView, string exportFileNameCustomText1, string exportFileNameCustomText2, string dateFormat) { AddParameterValuesToCache(exportFileNaming, itemView, exportFileNameCustomText1, exportFileNameCustomText2, dateFormat); }
        internal void AddInvalidFileNameParametersToListForCommonDisplay(object viewFileNamingParameterList, string currentDateFormat) { }
        internal void AddMissingFileNamingParametersIfNeeded(List<FileNamingParameter> exportDWFDWFxSettingsFileNamingParameters_View, string dateFormat) { }
        internal string AutoCalloutSheetNumberParamName { get; set; }
        internal DashboardDS.ProjectViewRow BNJKKKIDPDLFLMPEKACFJACHIFOFNIJOLLGN(string name, ViewType viewType) { return WorkingViewCalledBy(name, viewType); }
        internal string BaseDrawingElementIdParamName { get; set; }
        internal void BuildProgrammableFilename(List<FileNamingParameter> combinedFileNamingParameterList, string combinedFileNameCustomText1, string combinedFileNameCustomText2, string dateFormat) { AddStandardProjectInfoFileNamingParametersToCache(combinedFileNamingParameterList, combinedFileNameCustomText1, combinedFileNameCustomText2, dateFormat); AddProjectInfoFileNamingParametersToCache(combinedFileNamingParameterList, dateFormat); }
        internal Document CurrentDoc { get; set; }
        internal object CurrentDocument { get; set; }
        internal List<DashboardDS.ProjectViewRow> DAPBANNCOOCFLHCGCGJENKKOLDHLFLCHFOIP(ExportFormat revitExportFormat, string name, int? wildcardDiscipline, bool isWildcardCaseSensitive, bool value4, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value10) { return SheetsCalledBy(revitExportFormat, name, wildcardDiscipline, isWildcardCaseSensitive, value4, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value10 as Document)); }
        internal object DashboardDSParameterFiltering { get; set; }
        internal void DetermineCombinedParameterInformation(List<FileNamingParameter> generalParamsCombined, string m_DateFormat) { }
        internal List<FileNamingParameter> DetermineFamilyTreeViewItems() { return default; }
        internal Document Document() { return AccessDocument(); }
        internal bool DoesProjectInformationParameterExist(string parameterName) { return StandardProjectInfoFileNamingParameterNotAvailable(parameterName); }
        internal bool DoesSheetParameterExist(string parameterName) { return TemplateSheetFileNamingProjectParameterNotAvailable(parameterName); }
        internal bool DoesViewParameterExist(string parameterName) { return ProjectSheetFileNamingProjectParameterNotAvailable(parameterName); }
        internal void EvaluateFileNamingParameterValues(List<FileNamingParameter> value0, string combinedFileNameCustomText1, string combinedFileNameCustomText2, string dateFormat) { AddStandardProjectInfoFileNamingParametersToCache(value0, combinedFileNameCustomText1, combinedFileNameCustomText2, dateFormat); AddProjectInfoFileNamingParametersToCache(value0, dateFormat); }
        internal void EvaluateFileNamingParameterValues(List<FileNamingParameter> value0, View value1, string value2, string value3, string dateFormat) { AddParameterValuesToCache(value0, value1, value2, value3, dateFormat); }
        internal void FillInActualParameterValues(List<FileNamingParameter> fileNamingParameters, string combinedFileNameCustomText1, string combinedFileNameCustomText2, string dateFormat) { AddStandardProjectInfoFileNamingParametersToCache(fileNamingParameters, combinedFileNameCustomText1, combinedFileNameCustomText2, dateFormat); AddProjectInfoFileNamingParametersToCache(fileNamingParameters, dateFormat); }
        internal void FillInActualParameterValues(List<FileNamingParameter> fileNamingParametersForView, View viewToPrint, string viewNameCustomText1, string viewNameCustomText2, string dateFormat) { AddParameterValuesToCache(fileNamingParametersForView, viewToPrint, viewNameCustomText1, viewNameCustomText2, dateFormat); }
        internal DashboardDS.ProjectViewRow FindDashboardViewRow(string name, ViewType viewType) { return WorkingViewCalledBy(name, viewType); }
        internal DashboardDS.ProjectViewRow FindDashboardViewSheetRow(string name, string sheetNumber) { return SheetCalledBy(name, sheetNumber); }
        internal DashboardDS.ProjectViewRow FindProjectViewRowByName(string name, string sheetNumber) { return SheetCalledBy(name, sheetNumber); }
        internal List<DashboardDS.ProjectViewRow> FindProjectViewRowBySheetDocumentNameAndViewDisciplineAssociatedParameter(ExportFormat exportFormat, string name, int? wildcardViewDiscipline, bool isWildcardCaseSensitive, bool value4, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value10) { return SheetsCalledBy(exportFormat, name, wildcardViewDiscipline, isWildcardCaseSensitive, value4, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value10 as Document)); }
        internal DashboardDS.ProjectViewRow FindProjectViewRowByViewNameAndViewType(string name, ViewType viewType) { return WorkingViewCalledBy(name, viewType); }
        internal List<DashboardDS.ProjectViewRow> FindProjectViewRowByViewSetDocumentName(string name, ExportFormat exportFormat, out bool viewSheetSetFound) { return WorkingViewsCalledBy(name, exportFormat, out viewSheetSetFound); }
        internal List<DashboardDS.ProjectViewRow> FindProjectViewRowByViewTypeAndViewDisciplineAssociatedParameter(ExportFormat exportFormat, string name, int? wildcardViewType, int? wildcardViewDiscipline, bool isWildcardCaseSensitive, bool value5, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value11) { return WorkingViewsCalledBy(exportFormat, name, wildcardViewType, wildcardViewDiscipline, isWildcardCaseSensitive, value5, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value11 as Document)); }
        internal List<DashboardDS.ProjectViewRow> FindProjectViewRowsByViewSheetSetExportCriteria(string name, ExportFormat s_exportFormat, out bool viewSheetSetNameFound) { return WorkingViewsCalledBy(name, s_exportFormat, out viewSheetSetNameFound); }
        internal List<DashboardDS.ProjectViewRow> FindProjectViewRowsByWildcardExportCriteria(ExportFormat s_exportFormat, string name, int? viewTypeEnumValueNullable, int? viewDisciplineEnumValueNullable, bool isWildcardCaseSensitive, bool value5, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value11) { return WorkingViewsCalledBy(s_exportFormat, name, viewTypeEnumValueNullable, viewDisciplineEnumValueNullable, isWildcardCaseSensitive, value5, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value11 as Document)); }
        internal List<DashboardDS.ProjectViewRow> FindProjectViewSheetRowsByWildcardExportCriteria(ExportFormat s_exportFormat, string name, int? viewDisciplineEnumValueNullable, bool isWildcardCaseSensitive, bool value4, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value10) { return SheetsCalledBy(s_exportFormat, name, viewDisciplineEnumValueNullable, isWildcardCaseSensitive, value4, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value10 as Document)); }
        internal DashboardDS.ProjectViewRow FindSheet(string name, string sheetNumber) { return SheetCalledBy(name, sheetNumber); }
        internal List<DashboardDS.ProjectViewRow> FindSheetsByWildcard(ExportFormat exportFormat, string name, int? wildcardViewDiscipline, bool isWildcardCaseSensitive, bool value4, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value10) { return SheetsCalledBy(exportFormat, name, wildcardViewDiscipline, isWildcardCaseSensitive, value4, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value10 as Document)); }
        internal DashboardDS.ProjectViewRow FindView(string name, ViewType viewType) { return WorkingViewCalledBy(name, viewType); }
        internal List<DashboardDS.ProjectViewRow> FindViewsByWildcard(ExportFormat exportFormat, string name, int? wildcardViewType, int? wildcardViewDiscipline, bool isWildcardCaseSensitive, bool value5, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value11) { return WorkingViewsCalledBy(exportFormat, name, wildcardViewType, wildcardViewDiscipline, isWildcardCaseSensitive, value5, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value11 as Document)); }
        internal bool GIPINNADBBMDOKABNHGPBHBFKNPDHCPEILEI(string parameterName) { return ProjectSheetFileNamingProjectParameterNotAvailable(parameterName); }
        internal void GenerateExportViewFilename(List<FileNamingParameter> viewFileNamingParameterList, View viewCanBeExported, string viewFileNameCustomText1, string viewFileNameCustomText2, string dateFormat) { AddParameterValuesToCache(viewFileNamingParameterList, viewCanBeExported, viewFileNameCustomText1, viewFileNameCustomText2, dateFormat); }
        internal void GenerateFileNameExamples(List<FileNamingParameter> alViewFileNameParams, string m_sLastUsedFileNameDateFormat) { }
        internal Document GetActiveDocument() { return AccessDocument(); }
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
        internal Document GetCurrentDashboardDocumentInfo() { return AccessDocument(); }
        internal Document GetCurrentDocument() { return AccessDocument(); }
        internal Document GetCurrentModelDocument() { return AccessDocument(); }
        internal Document GetCurrentRevitDocument() { return AccessDocument(); }
        internal object GetCurrentRevitDocumentPath() { return default; }
        internal object GetCurrentRevitDocumentTitle() { return default; }
        internal Document GetDTManagerDocument() { return AccessDocument(); }
        internal List<FileNamingParameter> GetDefaultFileNamingParameters(string m_sLastUsedFileNameDateFormat) { return default; }
        internal Document GetDocument() { return AccessDocument(); }
        internal object GetDocumentName() { return default; }
        internal object GetExampleSheetData() { return default; }
        internal object GetExampleViewData() { return default; }
        internal List<FileNamingParameter> GetExportDWFDWFxSettingsFileNamingOptionsDefaultConfig(string dateFormat) { return default; }
        internal object GetFileNamingParametersForPDF(string currentDateFormat) { return default; }
        internal List<FileNamingParameter> GetFileNamingParametersFromFileName(string m_sDefaultExportTextFileNameWithoutExtension) { return default; }
        internal object GetFilePath() { return default; }
        internal List<FileNamingParameter> GetIFCViewDefaultFileNameParameters(string dateFormatString) { return default; }
        internal List<FileNamingParameter> GetListOfFileNamingParameters(string m_dateTimeFormat) { return default; }
        internal List<DashboardDS.ProjectViewRow> GetMatchingSheetRowsWithinList(ExportFormat m_CurrentFormat, string value1, int? value2, bool value3, bool value4, bool value5, string value6, bool value7, bool value8, ParameterFilteringSettingsForProjectsDS oParaFilt, object value10) { return SheetsCalledBy(m_CurrentFormat, value1, value2, value3, value4, value5, value6, value7, value8, oParaFilt, (value10 as Document)); }
        internal List<DashboardDS.ProjectViewRow> GetMatchingViewRowsWithinList(ExportFormat m_CurrentFormat, string value1, int? value2, int? value3, bool value4, bool value5, bool value6, string value7, bool value8, bool value9, ParameterFilteringSettingsForProjectsDS oParaFilt, object value11) { return WorkingViewsCalledBy(m_CurrentFormat, value1, value2, value3, value4, value5, value6, value7, value8, value9, oParaFilt, (value11 as Document)); }
        internal List<FileNamingParameter> GetProject() { return default; }
        internal Document GetProjectUnits() { return default; }
        internal DashboardDS.ProjectViewRow GetProjectViewRow(string name, ViewType viewType) { return WorkingViewCalledBy(name, viewType); }
        internal DashboardDS.ProjectViewRow GetProjectViewRow(string name, string sheetNumber) { return SheetCalledBy(name, sheetNumber); }
        internal DashboardDS.ProjectViewRow GetProjectViewRowByNameViewType(string name, ViewType t) { return WorkingViewCalledBy(name, t); }
        internal DashboardDS.ProjectViewRow GetProjectViewRowBySheetNumberAndSheetTitle(string name, string sheetNumber) { return SheetCalledBy(name, sheetNumber); }
        internal List<DashboardDS.ProjectViewRow> GetProjectViewRowsByWildcard_EffectiveSheetLoadedStatus(ExportFormat exportFormat, string name, int? wcViewDiscipline, bool isWildcardCaseSensitive, bool value4, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value10) { return SheetsCalledBy(exportFormat, name, wcViewDiscipline, isWildcardCaseSensitive, value4, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value10 as Document)); }
        internal List<DashboardDS.ProjectViewRow> GetProjectViewRowsByWildcard_EffectiveSheetLoadedStatus(ExportFormat exportFormat, string name, int? wcViewType, int? wcViewDiscipline, bool isWildcardCaseSensitive, bool value5, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value11) { return WorkingViewsCalledBy(exportFormat, name, wcViewType, wcViewDiscipline, isWildcardCaseSensitive, value5, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value11 as Document)); }
        internal List<DashboardDS.ProjectViewRow> GetProjectViewRowsFormViewSheetSet(string name, ExportFormat thisExportFormat, out bool value2) { return WorkingViewsCalledBy(name, thisExportFormat, out value2); }
        internal List<DashboardDS.ProjectViewRow> GetProjectViewRowsUsingWildcardForSheet(ExportFormat thisExportFormat, string name, int? value2, bool isWildcardCaseSensitive, bool value4, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value10) { return SheetsCalledBy(thisExportFormat, name, value2, isWildcardCaseSensitive, value4, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value10 as Document)); }
        internal List<DashboardDS.ProjectViewRow> GetProjectViewRowsUsingWildcardForViews(ExportFormat thisExportFormat, string name, int? value2, int? value3, bool isWildcardCaseSensitive, bool value5, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value11) { return WorkingViewsCalledBy(thisExportFormat, name, value2, value3, isWildcardCaseSensitive, value5, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value11 as Document)); }
        internal List<DashboardDS.ProjectViewRow> GetProjectViewRows_EffectiveSheetLoadedStatus_FromViewSheetSetName(string name, ExportFormat exportFormat, out bool viewSheetSetFound) { return WorkingViewsCalledBy(name, exportFormat, out viewSheetSetFound); }
        internal Document GetRevitDoc() { return AccessDocument(); }
        internal Document GetRevitDocument() { return AccessDocument(); }
        internal object GetSheetDocumentNames() { return default; }
        internal static string GetSheetNumberAndNameForDisplay(DashboardDS.ProjectViewRow projectViewRow) { return default; }
        internal List<DashboardDS.ProjectViewRow> GetSheetsByWildcard(ExportFormat value0, string name, int? viewDisciplineLocal, bool isWildcardCaseSensitive, bool value4, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value10) { return SheetsCalledBy(value0, name, viewDisciplineLocal, isWildcardCaseSensitive, value4, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value10 as Document)); }
        internal DashboardDS.ProjectViewRow GetSingleSheet(string name, string sheetNumber) { return SheetCalledBy(name, sheetNumber); }
        internal DashboardDS.ProjectViewRow GetSingleViewByName(string name, ViewType viewType) { return WorkingViewCalledBy(name, viewType); }
        internal object GetViewDocumentNames() { return default; }
        internal List<FileNamingParameter> GetViewFileNameParameters(string m_exampleDateFormat) { return default; }
        internal object GetViewFileNamingParameters() { return default; }
        internal DashboardDS.ProjectViewRow GetViewFromDocumentAsDashboardProjectViewRow(string name, ViewType viewTypeValue) { return WorkingViewCalledBy(name, viewTypeValue); }
        internal DashboardDS.ProjectViewRow GetViewRow(string name, ViewType viewType) { return WorkingViewCalledBy(name, viewType); }
        internal DashboardDS.ProjectViewRow GetViewSheetFromDocumentAsDashboardProjectViewRow(string name, string sheetNumber) { return SheetCalledBy(name, sheetNumber); }
        internal DashboardDS.ProjectViewRow GetViewSheetRow(string name, string sheetNumber) { return SheetCalledBy(name, sheetNumber); }
        internal List<DashboardDS.ProjectViewRow> GetViewSheetRowsFilteredByNameWildcardAndSheetDisciplineWithRevisionFiltering(ExportFormat exportFormat, string name, int? filterViewDiscipline, bool isWildcardCaseSensitive, bool value4, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value10) { return SheetsCalledBy(exportFormat, name, filterViewDiscipline, isWildcardCaseSensitive, value4, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value10 as Document)); }
        internal List<DashboardDS.ProjectViewRow> GetViewSheetRowsFilteredByNameWildcardWithRevisionFiltering(ExportFormat exportFormat, string name, int? filterViewType, int? filterViewDiscipline, bool isWildcardCaseSensitive, bool value5, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value11) { return WorkingViewsCalledBy(exportFormat, name, filterViewType, filterViewDiscipline, isWildcardCaseSensitive, value5, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value11 as Document)); }
        internal List<DashboardDS.ProjectViewRow> GetViewSheetRowsInNamedViewSheetSet(string name, ExportFormat exportFormat, out bool exists) { return WorkingViewsCalledBy(name, exportFormat, out exists); }
        internal List<DashboardDS.ProjectViewRow> GetViewSheetSetFromDocumentAsDashboardProjectViewRows(string name, ExportFormat exportDGNExportFormat, out bool qualifiesViaRules) { return WorkingViewsCalledBy(name, exportDGNExportFormat, out qualifiesViaRules); }
        internal List<DashboardDS.ProjectViewRow> GetViewSheetSetViews(string name, ExportFormat? value1, out bool isValidViewSheetSet) { return WorkingViewsCalledBy(name, value1, out isValidViewSheetSet); }
        internal List<DashboardDS.ProjectViewRow> GetViewSheetsFromDocumentAsDashboardProjectViewRows(ExportFormat exportDGNExportFormat, string name, int? viewDisciplineRowIDValue, bool isWildcardCaseSensitive, bool value4, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value10) { return SheetsCalledBy(exportDGNExportFormat, name, viewDisciplineRowIDValue, isWildcardCaseSensitive, value4, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value10 as Document)); }
        internal List<DashboardDS.ProjectViewRow> GetViewsFromDocumentAsDashboardProjectViewRows(ExportFormat exportDGNExportFormat, string name, int? viewTypeRowIDValue, int? viewDisciplineRowIDValue, bool isWildcardCaseSensitive, bool value5, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value11) { return WorkingViewsCalledBy(exportDGNExportFormat, name, viewTypeRowIDValue, viewDisciplineRowIDValue, isWildcardCaseSensitive, value5, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value11 as Document)); }
        internal List<DashboardDS.ProjectViewRow> GetViewsSheetsByViewSheetSet(string name, ExportFormat value1, out bool viewSheetSetExists) { return WorkingViewsCalledBy(name, value1, out viewSheetSetExists); }
        internal List<DashboardDS.ProjectViewRow> GetViewsSheetsByWildcard(ExportFormat value0, string name, int? viewTypeLocal, int? viewDisciplineLocal, bool isWildcardCaseSensitive, bool value5, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value11) { return WorkingViewsCalledBy(value0, name, viewTypeLocal, viewDisciplineLocal, isWildcardCaseSensitive, value5, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value11 as Document)); }
        internal bool IsAvailableParameter(string parameterName) { return ProjectSheetFileNamingProjectParameterNotAvailable(parameterName); }
        internal bool IsAvailableProjectInformationParameter(string parameterName) { return StandardProjectInfoFileNamingParameterNotAvailable(parameterName); }
        internal bool IsAvailableSheetParameter(string parameterName) { return TemplateSheetFileNamingProjectParameterNotAvailable(parameterName); }
        internal bool IsParameterInRevitDBViewsAndSheetsApplicableforSheets(string parameterName) { return TemplateSheetFileNamingProjectParameterNotAvailable(parameterName); }
        internal bool IsParameterInRevitDBViewsAndSheetsApplicableforViews(string parameterName) { return TemplateSheetFileNamingProjectParameterNotAvailable(parameterName); }
        internal bool IsProjectInformationParameter(string parameterName) { return StandardProjectInfoFileNamingParameterNotAvailable(parameterName); }
        internal bool IsProjectInformationParameterName(string parameterName) { return StandardProjectInfoFileNamingParameterNotAvailable(parameterName); }
        internal bool IsThereAnyProjectInformationParameterWithValue(string parameterName) { return StandardProjectInfoFileNamingParameterNotAvailable(parameterName); }
        internal bool IsViewParameter(string parameterName) { return ProjectSheetFileNamingProjectParameterNotAvailable(parameterName); }
        internal bool JEHIFILBDNBEBKELMEKCHMCHNDEOFHLJBFFG(string parameterName) { return TemplateSheetFileNamingProjectParameterNotAvailable(parameterName); }
        internal List<DashboardDS.ProjectViewRow> KIPDGPHNJLCEMPMMAJKBDKJOCDNPCOJGLDGK(ExportFormat revitExportFormat, string name, int? wildcardViewType, int? wildcardDiscipline, bool isWildcardCaseSensitive, bool value5, bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences, bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilterSettings, object value11) { return WorkingViewsCalledBy(revitExportFormat, name, wildcardViewType, wildcardDiscipline, isWildcardCaseSensitive, value5, wildcardFilterByRevisionSequences, wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined, wildcardParameterFilterSettings, (value11 as Document)); }
        internal Document KMPDGLFNIACLDIAPPPJNIPLMABAOIEBONCKN() { return AccessDocument(); }
        internal void LFMBDDNOIICMAAKFNEPJNELBAEANBPKHPOPO(List<FileNamingParameter> namingParameters, View view, string customText1, string customText2, string dateFormat) { AddParameterValuesToCache(namingParameters, view, customText1, customText2, dateFormat); }
        internal DashboardDS.ProjectViewRow LGGDAIFJJLMCOKGDCDPEPEMLGBLFJOFADHNM(string name, string sheetNumber) { return SheetCalledBy(name, sheetNumber); }
        internal static string LPOIIMFBOMFONBGKDGFAIEHLKJBPBBKLKDKJ(DashboardDS.ProjectViewRow viewRowForDraggingView) { return default; }
        internal bool MLIJDEDEPDLBHPDIBGDBPBILBJGFBFCBBHJO(string parameterName) { return StandardProjectInfoFileNamingParameterNotAvailable(parameterName); }
        internal void MergeUnsavedParameterValues(List<FileNamingParameter> viewFilenameParameters, string m_dateFormat) { }
        internal List<DashboardDS.ProjectViewRow> NMACNDCOMKJGELFGIMNMIMLNDCKMLBJBCIMA(string name, ExportFormat revitExportFormat, out bool viewSheetSetFound) { return WorkingViewsCalledBy(name, revitExportFormat, out viewSheetSetFound); }
        internal bool NamingParameterContainedInParameterList(string parameterName) { return ProjectSheetFileNamingProjectParameterNotAvailable(parameterName); }
        internal bool NamingParameterContainedInProjectInformationParameterList(string parameterName) { return StandardProjectInfoFileNamingParameterNotAvailable(parameterName); }
        internal void PopulateProjectFileNamingParameters(List<FileNamingParameter> combinedFileNamingParameters, string combinedFileNameCustomText1, string combinedFileNameCustomText2, string dateFormat) { AddStandardProjectInfoFileNamingParametersToCache(combinedFileNamingParameters, combinedFileNameCustomText1, combinedFileNameCustomText2, dateFormat); AddProjectInfoFileNamingParametersToCache(combinedFileNamingParameters, dateFormat); }
        internal void PopulateViewFileNamingParameters(List<FileNamingParameter> viewFileNamingParameters, View view, string customText1, string customText2, string dateFormat) { AddParameterValuesToCache(viewFileNamingParameters, view, customText1, customText2, dateFormat); }
        internal bool ProjectInformationParameterExists(string parameterName) { return StandardProjectInfoFileNamingParameterNotAvailable(parameterName); }
        internal bool ProjectInformationParameterHasValue(string parameterName) { return StandardProjectInfoFileNamingParameterNotAvailable(parameterName); }
        internal void RefreshFileNamingParameters(List<FileNamingParameter> viewFileNamingParameters, string m_DateFormat) { }
        internal void RemoveAllParametersWhoColUsedInExportOverride(List<FileNamingParameter> relevantViewParams, string m_exampleDateFormat) { }
        internal void RemoveDisallowedFileNamingParametersFromList(List<FileNamingParameter> viewParameterSequenceInFileName, string m_dateTimeFormat) { }
        internal void ReplaceFileNameParameters(List<FileNamingParameter> viewFileNameParameters, string m_sDefaultExportTextFileNameWithoutExtension) { }
        internal object RevitDocDisplayUnits { get; set; }
        internal object RevitDocSymbol { get; set; }
        internal void SetDateFormat(string dateFormat) { DateFormat = dateFormat; }
        internal string DateFormat { get; private set; }
        internal void SetExportFileNamingParameterValues(List<FileNamingParameter> fileNamingParameters, View myView, string fileNamingTextA, string fileNamingTextB, string dateFormat) { AddParameterValuesToCache(fileNamingParameters, myView, fileNamingTextA, fileNamingTextB, dateFormat); }
        internal void SetFileNamingParameterValues(List<FileNamingParameter> fileNamingParameters, View currentView, string customText1, string customText2, string dateFormat) { AddParameterValuesToCache(fileNamingParameters, currentView, customText1, customText2, dateFormat); }
        internal void SetModelCompareExportFileNameSettings(List<FileNamingParameter> exportFileNamingParameters, string combinedFileNameCustomText1, string combinedFileNameCustomText2, string dateFormat) { AddStandardProjectInfoFileNamingParametersToCache(exportFileNamingParameters, combinedFileNameCustomText1, combinedFileNameCustomText2, dateFormat); AddProjectInfoFileNamingParametersToCache(exportFileNamingParameters, dateFormat); }
        internal bool SheetParameterExists(string parameterName) { return TemplateSheetFileNamingProjectParameterNotAvailable(parameterName); }
        internal Document SudRevitDocument() { return AccessDocument(); }
        internal void TDSUpdateListOfIndividualSourceFileNames(List<FileNamingParameter> viewTipFileNamingParameters, string dateFormatString) { }
        internal void UpdateWithProjectInformationAndRevitLevelAndRevitGridParameterValues(List<FileNamingParameter> exportPdfCombinedParameters, string combinedFileNameCustomText1, string combinedFileNameCustomText2, string dateFormat) { AddStandardProjectInfoFileNamingParametersToCache(exportPdfCombinedParameters, combinedFileNameCustomText1, combinedFileNameCustomText2, dateFormat); AddProjectInfoFileNamingParametersToCache(exportPdfCombinedParameters, dateFormat); }
        internal void UpdateWithProjectInformationAndRevitLevelAndRevitGridParameterValues(List<FileNamingParameter> exportPdfParameters, View viewToPrint, string exportPdfCustomText1, string exportPdfCustomText2, string dateFormat) { AddParameterValuesToCache(exportPdfParameters, viewToPrint, exportPdfCustomText1, exportPdfCustomText2, dateFormat); }
        internal bool ValidateParameterName(string parameterName) { return ProjectSheetFileNamingProjectParameterNotAvailable(parameterName); }
        internal bool ValidateSheetParameterName(string parameterName) { return TemplateSheetFileNamingProjectParameterNotAvailable(parameterName); }
        internal bool ViewParameterExists(string parameterName) { return ProjectSheetFileNamingProjectParameterNotAvailable(parameterName); }
        internal List<DashboardDS.ProjectViewRow> DANAONGPNCCODMJJFHNGLNLOMCIGCICKLNII() { return default; }
        internal List<DashboardDS.ProjectViewRow> DHCNKBHJGNCPAOJFDGCGGICHDFJLHGLGFAKB() { return default; }
        internal string FMAJGPJEEAPHNKFFBJNJMBLDAKCMPJDCMBFO(object viewRow) { return default; }
    }
}
