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

namespace TELBEZO.RET.PlotterAndExporter.UserControls
{
    // Members ctlFileNameConfig's callers use that no piece declares, written from those calls.
    partial class ctlFileNameConfig
    {
        internal void CheckAllCheckBoxes(bool value0) { }
        internal bool CombinedAppendDateTime { get; set; }
        internal string CombinedFileNameCustomText1 { get; set; }
        internal string CombinedFileNameCustomText2 { get; set; }
        internal string CombinedFileNameSeparator { get; set; }
        internal List<FileNamingParameter> GetAllCombinedFileNameParameters() { return default; }
        internal List<FileNamingParameter> GetAllSheetFileNameParameters() { return default; }
        internal List<FileNamingParameter> GetAllViewFileNameParameters() { return default; }
        internal bool GetAppendDateTimeToSheetName() { return default; }
        internal bool GetAppendDateTimeToViewName() { return default; }
        internal bool GetCombinedFileConfigAppendDateTime() { return default; }
        internal string GetCombinedFileConfigCustomText1() { return default; }
        internal string GetCombinedFileConfigCustomText2() { return default; }
        internal List<FileNamingParameter> GetCombinedFileConfigFileParameters() { return default; }
        internal string GetCombinedFileConfigSeparator() { return default; }
        internal bool GetCombinedFileNameAppendDateTime() { return default; }
        internal bool GetCombinedFileNameAppendDateTimeValue() { return default; }
        internal string GetCombinedFileNameCustomText1() { return default; }
        internal string GetCombinedFileNameCustomText1Value() { return default; }
        internal string GetCombinedFileNameCustomText2() { return default; }
        internal string GetCombinedFileNameCustomText2Value() { return default; }
        internal List<TELBEZO.RET.PlotterAndExporterData.FileNamingParameter> GetCombinedFileNameParameterData() { return default; }
        internal string GetCombinedFileNameSeparator() { return default; }
        internal string GetCombinedFileNameSeparatorSelection() { return default; }
        internal string GetCombinedFileNameSeparatorValue() { return default; }
        internal string GetCombinedFileNameUserDefinedText1() { return default; }
        internal string GetCombinedFileNameUserDefinedText2() { return default; }
        internal List<FileNamingParameter> GetCombinedFileNamingParameters() { return default; }
        internal List<FileNamingParameter> GetCombinedFilenameParameters() { return default; }
        internal List<FileNamingParameter> GetEnteredCombinedParameters() { return default; }
        internal string GetEnteredCustomText1() { return default; }
        internal string GetEnteredCustomText1ForCombined() { return default; }
        internal string GetEnteredCustomText2() { return default; }
        internal string GetEnteredCustomText2ForCombined() { return default; }
        internal List<FileNamingParameter> GetEnteredViewsParameters() { return default; }
        internal string GetSelectedSeparator() { return default; }
        internal string GetSelectedSeparatorForCombined() { return default; }
        internal string GetSelectedSheetCustomText1() { return default; }
        internal string GetSelectedSheetCustomText2() { return default; }
        internal string GetSelectedSheetSeparator() { return default; }
        internal bool GetSelectedSubFolderNameDateTimeAppendPosition() { return default; }
        internal bool GetSelectedSubFolderNameDateTimeAppendPositionForCombined() { return default; }
        internal string GetSelectedViewCustomText1() { return default; }
        internal string GetSelectedViewCustomText2() { return default; }
        internal string GetSelectedViewSeparator() { return default; }
        internal bool GetSheetFileNameAppendDateTime() { return default; }
        internal bool GetSheetFileNameAppendDateTimeValue() { return default; }
        internal string GetSheetFileNameCustomText1() { return default; }
        internal string GetSheetFileNameCustomText1Value() { return default; }
        internal string GetSheetFileNameCustomText2() { return default; }
        internal string GetSheetFileNameCustomText2Value() { return default; }
        internal List<FileNamingParameter> GetSheetFileNameNamingParameterSequence() { return default; }
        internal List<TELBEZO.RET.PlotterAndExporterData.FileNamingParameter> GetSheetFileNameParameterData() { return default; }
        internal List<FileNamingParameter> GetSheetFileNameParameters() { return default; }
        internal string GetSheetFileNameSeparator() { return default; }
        internal string GetSheetFileNameSeparatorValue() { return default; }
        internal List<TELBEZO.RET.PlotterAndExporterData.FileNamingParameter> GetSheetFileNamingParameters() { return default; }
        internal bool GetViewFileNameAppendDateTime() { return default; }
        internal bool GetViewFileNameAppendDateTimeValue() { return default; }
        internal string GetViewFileNameCustomText1() { return default; }
        internal string GetViewFileNameCustomText1Value() { return default; }
        internal string GetViewFileNameCustomText2() { return default; }
        internal string GetViewFileNameCustomText2Value() { return default; }
        internal List<FileNamingParameter> GetViewFileNameNamingParameterSequence() { return default; }
        internal List<TELBEZO.RET.PlotterAndExporterData.FileNamingParameter> GetViewFileNameParameterData() { return default; }
        internal List<FileNamingParameter> GetViewFileNameParameters() { return default; }
        internal string GetViewFileNameSeparator() { return default; }
        internal string GetViewFileNameSeparatorSelection() { return default; }
        internal string GetViewFileNameSeparatorValue() { return default; }
        internal string GetViewFileNameUserDefinedText1() { return default; }
        internal string GetViewFileNameUserDefinedText2() { return default; }
        internal List<FileNamingParameter> GetViewFileNamingParameters() { return default; }
        internal List<FileNamingParameter> GetViewFilenameParameters() { return default; }
        internal void InitForExportFormat(object value0, object value1, List<FileNamingParameter> defaultFileNameParameters, List<FileNamingParameter> viewFileNameParameters, List<FileNamingParameter> sheetFileNameParameters, List<FileNamingParameter> customFileNameLabels, bool value6, string viewFileNameSeparator, string viewFileNameCustomText1, string viewFileNameCustomText2, bool viewFileNameAppendDateTime, string sheetFileNameSeparator, string sheetFileNameCustomText1, string sheetFileNameCustomText2, bool sheetFileNameAppendDateTime, object value15, string empty, string empty2, bool value18, string sFileExtensionForControl, string m_sDefaultExportTextFileNameWithoutExtension, string m_sSaveDrawingSettingsFileName, string value22, string value23, string value24, out EventLoggingDS oEventLog) { oEventLog = default; }
        internal void InitializeAllUserInputsFromSettingsRow(object revitDocDisplayUnits, object revitDocSymbol, object availablePDFFileNamingParameters, object viewFileNamingParameterList, object sheetFileNamingParameterList, object combinedFileNamingParameterList, object exportToSingleFile, object viewFileNameSeparator, object viewFileNameCustomText1, object viewFileNameCustomText2, object viewFileNameAppendDateTime, object sheetFileNameSeparator, object sheetFileNameCustomText1, object sheetFileNameCustomText2, object sheetFileNameAppendDateTime, object combinedFileNameSeparator, object combinedFileNameCustomText1, object combinedFileNameCustomText2, object combinedFileNameAppendDateTime, string fileExtension, string currentDateFormat, string currentTimeFormat, string value22, string value23, string value24, out EventLoggingDS eventLog) { eventLog = default; }
        internal void LoadConfig(object value0, object value1, List<FileNamingParameter> viewFileNamingParameters, List<FileNamingParameter> viewTipFileNamingParameters, List<FileNamingParameter> combinedFileNamingParameters, List<FileNamingParameter> combinedTipFileNamingParameters, bool makeSureAtLeastOneVisibleViewsOrSheetsIsChecked, object viewFileNameSeparator, object viewFileNameCustomText1, object viewFileNameCustomText2, object viewFileNameAppendDateTime, object nAMING_CONVENTION_EXAMPLE_TEXT_STR_CUSTOM_TEXT1, string empty, string empty2, bool value14, object combinedFileNameSeparator, object combinedFileNameCustomText1, object combinedFileNameCustomText2, object combinedFileNameAppendDateTime, string ifcExtensionWithDot, string dateFormatString, string revitFilePath, string value22, object value23, string value24, out EventLoggingDS theEventLogging) { theEventLogging = default; }
        internal void LoadFilenameControls(object value0, object value1, List<FileNamingParameter> unsavedFilenameParameters, List<FileNamingParameter> viewFilenameParameters, List<FileNamingParameter> setFilenameParameters, List<FileNamingParameter> combinedFilenameParameters, bool separateJobFiles, string viewFileNameSeparator, string viewFileNameCustomText1, string viewFileNameCustomText2, bool viewFileNameAppendDateTime, string value11, string value12, string value13, bool value14, string combinedFileNameSeparator, string combinedFileNameCustomText1, string combinedFileNameCustomText2, bool combinedFileNameAppendDateTime, string extension, string m_dateFormat, string m_timeFormat, string value22, string value23, string value24, out EventLoggingDS ehContainer) { ehContainer = default; }
        internal void LoadSettings(object value0, object value1, List<FileNamingParameter> parameterListForAllPossibleFileParameters, List<FileNamingParameter> viewParameterSequenceInFileName, List<FileNamingParameter> sheetNameParameterSequenceInFileName, List<FileNamingParameter> variedNameParameterSequenceInFileName, bool value6, object viewFileNameSeparator, object viewFileNameCustomText1, object viewFileNameCustomText2, object viewFileNameAppendDateTime, object sheetFileNameSeparator, object sheetFileNameCustomText1, object sheetFileNameCustomText2, object sheetFileNameAppendDateTime, object value15, string empty, string empty2, bool value18, string fileExtension, string m_dateTimeFormat, string m_defaultDateFormat, string value22, string value23, string value24, out EventLoggingDS dataSetForLogging) { dataSetForLogging = default; }
        internal void PopulateControl(object value0, object value1, List<FileNamingParameter> allViewParams, List<FileNamingParameter> relevantViewParams, List<FileNamingParameter> relevantSheetParams, List<FileNamingParameter> relevantCombinedParams, object exportToSingleFile, object viewFileNameSeparator, object viewFileNameCustomText1, object viewFileNameCustomText2, object viewFileNameAppendDateTime, object sheetFileNameSeparator, object sheetFileNameCustomText1, object sheetFileNameCustomText2, object sheetFileNameAppendDateTime, object combinedFileNameSeparator, object combinedFileNameCustomText1, object combinedFileNameCustomText2, object combinedFileNameAppendDateTime, string ext, string m_exampleDateFormat, string m_sampleSheetName, string value22, string value23, string value24, out EventLoggingDS elogs) { elogs = default; }
        internal void PopulateUserControlForExportFormatFileNames(object value0, object value1, List<FileNamingParameter> exportDWFDWFxSettingsFileNamingParametersConfig, List<FileNamingParameter> exportDWFDWFxSettingsFileNamingParameters_View, List<FileNamingParameter> exportDWFDWFxSettingsFileNamingParameters_Sheet, List<FileNamingParameter> exportDWFDWFxSettingsFileNamingParameters_Combined, bool exportToSingleFile, object viewFileNameSeparator, object viewFileNameCustomText1, object viewFileNameCustomText2, object viewFileNameAppendDateTime, object sheetFileNameSeparator, object sheetFileNameCustomText1, object sheetFileNameCustomText2, object sheetFileNameAppendDateTime, object combinedFileNameSeparator, object combinedFileNameCustomText1, object combinedFileNameCustomText2, object combinedFileNameAppendDateTime, string fileExtension, string dateFormat, string outputFolder, string value22, string value23, string value24, out EventLoggingDS loggedEvents) { loggedEvents = default; }
        internal void RefreshPreview(bool value0) { }
        internal void ResetControls(bool value0) { }
        internal void RestoreDefaultSettings(bool value0) { }
        internal void SaveValuesAsDefaults(bool value0) { }
        internal void SelectFileNameParametersOnFirstTabOnly(bool value0) { }
        internal void SetControls(object value0, object value1, List<FileNamingParameter> alFileNameParams, List<FileNamingParameter> alViewFileNameParams, List<FileNamingParameter> alCombinedFileNameParams, List<FileNamingParameter> alCombinedFileNameParamsForMemory, bool bIsFauxViewNeeded, string viewFileNameSeparator, string viewFileNameCustomText1, string viewFileNameCustomText2, bool viewFileNameAppendDateTime, object defaultSheetFileNameSeparator, string empty, string empty2, bool value14, string combinedFileNameSeparator, string combinedFileNameCustomText1, string combinedFileNameCustomText2, bool combinedFileNameAppendDateTime, string sFileExtension, string m_sLastUsedFileNameDateFormat, string m_sDefaultLocation, object batchMappingCharts, object layerPresentationChartsNative, object propertyMappingChartsNative, out EventLoggingDS dsLog) { dsLog = default; }
        internal void SetInDutListMode(bool value0) { }
        internal bool SheetAppendDateTime { get; set; }
        internal string SheetFileNameCustomText1 { get; set; }
        internal string SheetFileNameCustomText2 { get; set; }
        internal string SheetFileNameSeparator { get; set; }
        internal void ShowHelp(bool value0) { }
        internal void UpdateControlsAfterInitialization(bool value0) { }
        internal void UpdateFormForNewSettings(bool value0) { }
        internal bool ViewAppendDateTime { get; set; }
        internal string ViewFileNameCustomText1 { get; set; }
        internal string ViewFileNameCustomText2 { get; set; }
        internal string ViewFileNameSeparator { get; set; }
        internal TabControl tabControl1 { get; set; }
        internal TabControl tabControlMain { get; set; }
        internal TabControl tbctlMain { get; set; }
            internal AnchorStyles Anchor { get; set; }
        internal void Initialize(List<FileNamingParameter> value0, List<FileNamingParameter> value1, List<FileNamingParameter> listOfAvailableExtraFileNamingParameters, List<FileNamingParameter> viewFileNamingParameters, List<FileNamingParameter> sheetFileNamingParameters, List<FileNamingParameter> listOfUnavailableExtraFileNamingParameters, bool value6, string viewFileNameSeparator, string viewFileNameCustomText1, string viewFileNameCustomText2, bool viewFileNameAppendDateTime, string sheetFileNameSeparator, string sheetFileNameCustomText1, string sheetFileNameCustomText2, bool sheetFileNameAppendDateTime, ExportFormat? value15, string empty, string empty2, bool value18, string exportFileExtension, string m_DateFormat, string m_EmbedDateFormat, string value22, string value23, string value24, out EventLoggingDS ed) { ed = default; }
        internal Point Location { get; set; }
        internal Size MinimumSize { get; set; }
        internal string Name { get; set; }
        internal Size Size { get; set; }
        internal int TabIndex { get; set; }
    }
}
