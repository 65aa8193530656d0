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
    // The names each export settings form reads the control's naming by, joined to the control's own: a form's view
    // naming is the control's view naming, its sheet naming the sheet naming, its combined (single file) naming the
    // folder naming; each form hands its naming in views first, the control takes it sheets first.
    partial class ctlFileNameConfig
    {
        // The view naming.
        internal string GetViewFileNameSeparator() { return GetCustomViewNameSeparator(); }
        internal string GetSelectedViewSeparator() { return GetCustomViewNameSeparator(); }
        internal string GetViewFileNameSeparatorValue() { return GetCustomViewNameSeparator(); }
        internal string GetViewFileNameSeparatorSelection() { return GetCustomViewNameSeparator(); }
        internal string GetSelectedSeparator() { return GetCustomViewNameSeparator(); }
        internal string GetViewFileNameCustomText1() { return GetCustomViewNameTextSeparator1(); }
        internal string GetSelectedViewCustomText1() { return GetCustomViewNameTextSeparator1(); }
        internal string GetViewFileNameCustomText1Value() { return GetCustomViewNameTextSeparator1(); }
        internal string GetViewFileNameUserDefinedText1() { return GetCustomViewNameTextSeparator1(); }
        internal string GetEnteredCustomText1() { return GetCustomViewNameTextSeparator1(); }
        internal string GetViewFileNameCustomText2() { return GetCustomViewNameTextSeparator2(); }
        internal string GetSelectedViewCustomText2() { return GetCustomViewNameTextSeparator2(); }
        internal string GetViewFileNameCustomText2Value() { return GetCustomViewNameTextSeparator2(); }
        internal string GetViewFileNameUserDefinedText2() { return GetCustomViewNameTextSeparator2(); }
        internal string GetEnteredCustomText2() { return GetCustomViewNameTextSeparator2(); }
        internal bool GetViewFileNameAppendDateTime() { return DoesViewNameContainDateAndTimeStamp(); }
        internal bool GetAppendDateTimeToViewName() { return DoesViewNameContainDateAndTimeStamp(); }
        internal bool GetViewFileNameAppendDateTimeValue() { return DoesViewNameContainDateAndTimeStamp(); }
        internal bool GetSelectedSubFolderNameDateTimeAppendPosition() { return DoesViewNameContainDateAndTimeStamp(); }
        internal List<FileNamingParameter> GetViewFileNamingParameters() { return GetViewNameComponents(); }
        internal List<FileNamingParameter> GetViewFileNameParameters() { return GetViewNameComponents(); }
        internal List<FileNamingParameter> GetAllViewFileNameParameters() { return GetViewNameComponents(); }
        internal List<FileNamingParameter> GetViewFilenameParameters() { return GetViewNameComponents(); }
        internal List<FileNamingParameter> GetEnteredViewsParameters() { return GetViewNameComponents(); }
        internal List<FileNamingParameter> GetViewFileNameNamingParameterSequence() { return GetViewNameComponents(); }
        internal List<FileNamingParameter> GetViewFileNameParameterData() { return GetViewNameComponents(); }
        internal string ViewFileNameSeparator => GetCustomViewNameSeparator();
        internal string ViewFileNameCustomText1 => GetCustomViewNameTextSeparator1();
        internal string ViewFileNameCustomText2 => GetCustomViewNameTextSeparator2();
        internal bool ViewAppendDateTime => DoesViewNameContainDateAndTimeStamp();
        // The sheet naming.
        internal string GetSheetFileNameSeparator() { return GetCustomSheetNameSeparator(); }
        internal string GetSelectedSheetSeparator() { return GetCustomSheetNameSeparator(); }
        internal string GetSheetFileNameSeparatorValue() { return GetCustomSheetNameSeparator(); }
        internal string GetSheetFileNameCustomText1() { return GetCustomSheetNameTextSeparator1(); }
        internal string GetSelectedSheetCustomText1() { return GetCustomSheetNameTextSeparator1(); }
        internal string GetSheetFileNameCustomText1Value() { return GetCustomSheetNameTextSeparator1(); }
        internal string GetSheetFileNameCustomText2() { return GetCustomSheetNameTextSeparator2(); }
        internal string GetSelectedSheetCustomText2() { return GetCustomSheetNameTextSeparator2(); }
        internal string GetSheetFileNameCustomText2Value() { return GetCustomSheetNameTextSeparator2(); }
        internal bool GetSheetFileNameAppendDateTime() { return DoesSheetNameContainDateAndTimeStamp(); }
        internal bool GetAppendDateTimeToSheetName() { return DoesSheetNameContainDateAndTimeStamp(); }
        internal bool GetSheetFileNameAppendDateTimeValue() { return DoesSheetNameContainDateAndTimeStamp(); }
        internal List<FileNamingParameter> GetSheetFileNamingParameters() { return GetSheetNameComponents(); }
        internal List<FileNamingParameter> GetSheetFileNameParameters() { return GetSheetNameComponents(); }
        internal List<FileNamingParameter> GetAllSheetFileNameParameters() { return GetSheetNameComponents(); }
        internal List<FileNamingParameter> GetSheetFileNameNamingParameterSequence() { return GetSheetNameComponents(); }
        internal List<FileNamingParameter> GetSheetFileNameParameterData() { return GetSheetNameComponents(); }
        internal string SheetFileNameSeparator => GetCustomSheetNameSeparator();
        internal string SheetFileNameCustomText1 => GetCustomSheetNameTextSeparator1();
        internal string SheetFileNameCustomText2 => GetCustomSheetNameTextSeparator2();
        internal bool SheetAppendDateTime => DoesSheetNameContainDateAndTimeStamp();
        // The combined naming.
        internal string GetCombinedFileNameSeparator() { return GetCustomFolderNameSeparator(); }
        internal string GetCombinedFileConfigSeparator() { return GetCustomFolderNameSeparator(); }
        internal string GetCombinedFileNameSeparatorValue() { return GetCustomFolderNameSeparator(); }
        internal string GetCombinedFileNameSeparatorSelection() { return GetCustomFolderNameSeparator(); }
        internal string GetSelectedSeparatorForCombined() { return GetCustomFolderNameSeparator(); }
        internal string GetCombinedFileNameCustomText1() { return GetCustomFolderNameTextSeparator1(); }
        internal string GetCombinedFileConfigCustomText1() { return GetCustomFolderNameTextSeparator1(); }
        internal string GetCombinedFileNameCustomText1Value() { return GetCustomFolderNameTextSeparator1(); }
        internal string GetCombinedFileNameUserDefinedText1() { return GetCustomFolderNameTextSeparator1(); }
        internal string GetEnteredCustomText1ForCombined() { return GetCustomFolderNameTextSeparator1(); }
        internal string GetCombinedFileNameCustomText2() { return GetCustomFolderNameTextSeparator2(); }
        internal string GetCombinedFileConfigCustomText2() { return GetCustomFolderNameTextSeparator2(); }
        internal string GetCombinedFileNameCustomText2Value() { return GetCustomFolderNameTextSeparator2(); }
        internal string GetCombinedFileNameUserDefinedText2() { return GetCustomFolderNameTextSeparator2(); }
        internal string GetEnteredCustomText2ForCombined() { return GetCustomFolderNameTextSeparator2(); }
        internal bool GetCombinedFileNameAppendDateTime() { return DoesFolderNameContainDateAndTimeStamp(); }
        internal bool GetCombinedFileConfigAppendDateTime() { return DoesFolderNameContainDateAndTimeStamp(); }
        internal bool GetCombinedFileNameAppendDateTimeValue() { return DoesFolderNameContainDateAndTimeStamp(); }
        internal bool GetSelectedSubFolderNameDateTimeAppendPositionForCombined() { return DoesFolderNameContainDateAndTimeStamp(); }
        internal List<FileNamingParameter> GetCombinedFileNamingParameters() { return GetFolderNameComponents(); }
        internal List<FileNamingParameter> GetAllCombinedFileNameParameters() { return GetFolderNameComponents(); }
        internal List<FileNamingParameter> GetCombinedFilenameParameters() { return GetFolderNameComponents(); }
        internal List<FileNamingParameter> GetEnteredCombinedParameters() { return GetFolderNameComponents(); }
        internal List<FileNamingParameter> GetCombinedFileConfigFileParameters() { return GetFolderNameComponents(); }
        internal List<FileNamingParameter> GetCombinedFileNameParameterData() { return GetFolderNameComponents(); }
        internal string CombinedFileNameSeparator => GetCustomFolderNameSeparator();
        internal string CombinedFileNameCustomText1 => GetCustomFolderNameTextSeparator1();
        internal string CombinedFileNameCustomText2 => GetCustomFolderNameTextSeparator2();
        internal bool CombinedAppendDateTime => DoesFolderNameContainDateAndTimeStamp();

        // The forms' tab control (a form without sheet naming removes the view tab: its naming shows on the first).
        internal TabControl tabControl1 => m_tabControlSheetAndViewNamingConfigContainer;
        internal TabControl tabControlMain => m_tabControlSheetAndViewNamingConfigContainer;
        internal TabControl tbctlMain => m_tabControlSheetAndViewNamingConfigContainer;

        // The forms switch between one combined file and a file per view or sheet: the combined naming is the folder
        // naming, which shows alone (project information only).
        internal void ResetControls(bool singleFile) { SetSearchOnlyForProjectInformationParams(singleFile); }
        internal void RestoreDefaultSettings(bool singleFile) { SetSearchOnlyForProjectInformationParams(singleFile); }
        internal void SaveValuesAsDefaults(bool singleFile) { SetSearchOnlyForProjectInformationParams(singleFile); }
        internal void ShowHelp(bool singleFile) { SetSearchOnlyForProjectInformationParams(singleFile); }
        internal void UpdateFormForNewSettings(bool singleFile) { SetSearchOnlyForProjectInformationParams(singleFile); }
        internal void SetInDutListMode(bool singleFile) { SetSearchOnlyForProjectInformationParams(singleFile); }
        internal void RefreshPreview(bool singleFile) { SetSearchOnlyForProjectInformationParams(singleFile); }
        internal void UpdateControlsAfterInitialization(bool singleFile) { SetSearchOnlyForProjectInformationParams(singleFile); }
        // Every view or none exported one by one (IFC's views or its default 3D view in one file).
        internal void CheckAllCheckBoxes(bool allViews) { SetSearchOnlyForProjectInformationParams(!allViews); }
        // Only the first tab's (the sheets') naming takes parameters: the view tab is then closed.
        internal void SelectFileNameParametersOnFirstTabOnly(bool firstTabOnly) { tabPageViewNameConfig.Enabled = !firstTabOnly; }

        /// <summary>The forms' initialization, views first: the naming sources the form gives (a form that gives none, but its
        /// document or examples, takes its parameter list for both), the selected view, sheet and combined parameters, the
        /// project-information-only flag, the view, sheet and combined separators, custom texts and date stamps, the file
        /// extension (the suffix), the date format, the invalid characters' replacement and the three descriptions.</summary>
        private void InitializeViewsFirst(object viewSources, object sheetSources, List<FileNamingParameter> parameters, List<FileNamingParameter> viewParameters, List<FileNamingParameter> sheetParameters, List<FileNamingParameter> combinedParameters, object projectInformationOnly,
            object viewSeparator, object viewCustomText1, object viewCustomText2, object viewAppendDateTime, object sheetSeparator, object sheetCustomText1, object sheetCustomText2, object sheetAppendDateTime,
            object combinedSeparator, object combinedCustomText1, object combinedCustomText2, object combinedAppendDateTime, string suffix, string dateFormat, object replaceInvalidCharsWith,
            string viewDescription, string sheetDescription, string combinedDescription, out EventLoggingDS eventLogging)
        {
            List<FileNamingParameter> views = viewSources as List<FileNamingParameter> ?? parameters ?? new List<FileNamingParameter>();
            List<FileNamingParameter> sheets = sheetSources as List<FileNamingParameter> ?? parameters ?? new List<FileNamingParameter>();
            Initialize(sheets, views, parameters ?? new List<FileNamingParameter>(), sheetParameters ?? new List<FileNamingParameter>(), viewParameters ?? new List<FileNamingParameter>(), combinedParameters ?? new List<FileNamingParameter>(), Convert.ToBoolean(projectInformationOnly),
                sheetSeparator as string, sheetCustomText1 as string, sheetCustomText2 as string, Convert.ToBoolean(sheetAppendDateTime),
                viewSeparator as string, viewCustomText1 as string, viewCustomText2 as string, Convert.ToBoolean(viewAppendDateTime),
                combinedSeparator as string, combinedCustomText1 as string, combinedCustomText2 as string, Convert.ToBoolean(combinedAppendDateTime),
                suffix, dateFormat, replaceInvalidCharsWith as string, sheetDescription, viewDescription, combinedDescription, out eventLogging);
        }
        internal void InitForExportFormat(object viewSources, object sheetSources, List<FileNamingParameter> parameters, List<FileNamingParameter> viewParameters, List<FileNamingParameter> sheetParameters, List<FileNamingParameter> combinedParameters, bool projectInformationOnly, object viewSeparator, object viewCustomText1, object viewCustomText2, object viewAppendDateTime, object sheetSeparator, object sheetCustomText1, object sheetCustomText2, object sheetAppendDateTime, object combinedSeparator, object combinedCustomText1, object combinedCustomText2, object combinedAppendDateTime, string suffix, string dateFormat, string replaceInvalidCharsWith, string viewDescription, string sheetDescription, string combinedDescription, out EventLoggingDS eventLogging) { InitializeViewsFirst(viewSources, sheetSources, parameters, viewParameters, sheetParameters, combinedParameters, projectInformationOnly, viewSeparator, viewCustomText1, viewCustomText2, viewAppendDateTime, sheetSeparator, sheetCustomText1, sheetCustomText2, sheetAppendDateTime, combinedSeparator, combinedCustomText1, combinedCustomText2, combinedAppendDateTime, suffix, dateFormat, replaceInvalidCharsWith, viewDescription, sheetDescription, combinedDescription, out eventLogging); }
        internal void InitializeAllUserInputsFromSettingsRow(object viewSources, object sheetSources, List<FileNamingParameter> parameters, List<FileNamingParameter> viewParameters, List<FileNamingParameter> sheetParameters, List<FileNamingParameter> combinedParameters, object projectInformationOnly, object viewSeparator, object viewCustomText1, object viewCustomText2, object viewAppendDateTime, object sheetSeparator, object sheetCustomText1, object sheetCustomText2, object sheetAppendDateTime, object combinedSeparator, object combinedCustomText1, object combinedCustomText2, object combinedAppendDateTime, string suffix, string dateFormat, string replaceInvalidCharsWith, string viewDescription, string sheetDescription, string combinedDescription, out EventLoggingDS eventLogging) { InitializeViewsFirst(viewSources, sheetSources, parameters, viewParameters, sheetParameters, combinedParameters, projectInformationOnly, viewSeparator, viewCustomText1, viewCustomText2, viewAppendDateTime, sheetSeparator, sheetCustomText1, sheetCustomText2, sheetAppendDateTime, combinedSeparator, combinedCustomText1, combinedCustomText2, combinedAppendDateTime, suffix, dateFormat, replaceInvalidCharsWith, viewDescription, sheetDescription, combinedDescription, out eventLogging); }
        internal void LoadConfig(object viewSources, object sheetSources, List<FileNamingParameter> parameters, List<FileNamingParameter> viewParameters, List<FileNamingParameter> sheetParameters, List<FileNamingParameter> combinedParameters, bool projectInformationOnly, object viewSeparator, object viewCustomText1, object viewCustomText2, object viewAppendDateTime, object sheetSeparator, object sheetCustomText1, object sheetCustomText2, object sheetAppendDateTime, object combinedSeparator, object combinedCustomText1, object combinedCustomText2, object combinedAppendDateTime, string suffix, string dateFormat, object replaceInvalidCharsWith, string viewDescription, string sheetDescription, string combinedDescription, out EventLoggingDS eventLogging) { InitializeViewsFirst(viewSources, sheetSources, parameters, viewParameters, sheetParameters, combinedParameters, projectInformationOnly, viewSeparator, viewCustomText1, viewCustomText2, viewAppendDateTime, sheetSeparator, sheetCustomText1, sheetCustomText2, sheetAppendDateTime, combinedSeparator, combinedCustomText1, combinedCustomText2, combinedAppendDateTime, suffix, dateFormat, replaceInvalidCharsWith, viewDescription, sheetDescription, combinedDescription, out eventLogging); }
        internal void LoadFilenameControls(object viewSources, object sheetSources, List<FileNamingParameter> parameters, List<FileNamingParameter> viewParameters, List<FileNamingParameter> sheetParameters, List<FileNamingParameter> combinedParameters, bool projectInformationOnly, object viewSeparator, object viewCustomText1, object viewCustomText2, object viewAppendDateTime, object sheetSeparator, object sheetCustomText1, object sheetCustomText2, object sheetAppendDateTime, object combinedSeparator, object combinedCustomText1, object combinedCustomText2, object combinedAppendDateTime, string suffix, string dateFormat, string replaceInvalidCharsWith, string viewDescription, string sheetDescription, string combinedDescription, out EventLoggingDS eventLogging) { InitializeViewsFirst(viewSources, sheetSources, parameters, viewParameters, sheetParameters, combinedParameters, projectInformationOnly, viewSeparator, viewCustomText1, viewCustomText2, viewAppendDateTime, sheetSeparator, sheetCustomText1, sheetCustomText2, sheetAppendDateTime, combinedSeparator, combinedCustomText1, combinedCustomText2, combinedAppendDateTime, suffix, dateFormat, replaceInvalidCharsWith, viewDescription, sheetDescription, combinedDescription, out eventLogging); }
        internal void LoadSettings(object viewSources, object sheetSources, List<FileNamingParameter> parameters, List<FileNamingParameter> viewParameters, List<FileNamingParameter> sheetParameters, List<FileNamingParameter> combinedParameters, bool projectInformationOnly, object viewSeparator, object viewCustomText1, object viewCustomText2, object viewAppendDateTime, object sheetSeparator, object sheetCustomText1, object sheetCustomText2, object sheetAppendDateTime, object combinedSeparator, object combinedCustomText1, object combinedCustomText2, object combinedAppendDateTime, string suffix, string dateFormat, string replaceInvalidCharsWith, string viewDescription, string sheetDescription, string combinedDescription, out EventLoggingDS eventLogging) { InitializeViewsFirst(viewSources, sheetSources, parameters, viewParameters, sheetParameters, combinedParameters, projectInformationOnly, viewSeparator, viewCustomText1, viewCustomText2, viewAppendDateTime, sheetSeparator, sheetCustomText1, sheetCustomText2, sheetAppendDateTime, combinedSeparator, combinedCustomText1, combinedCustomText2, combinedAppendDateTime, suffix, dateFormat, replaceInvalidCharsWith, viewDescription, sheetDescription, combinedDescription, out eventLogging); }
        internal void PopulateControl(object viewSources, object sheetSources, List<FileNamingParameter> parameters, List<FileNamingParameter> viewParameters, List<FileNamingParameter> sheetParameters, List<FileNamingParameter> combinedParameters, object projectInformationOnly, object viewSeparator, object viewCustomText1, object viewCustomText2, object viewAppendDateTime, object sheetSeparator, object sheetCustomText1, object sheetCustomText2, object sheetAppendDateTime, object combinedSeparator, object combinedCustomText1, object combinedCustomText2, object combinedAppendDateTime, string suffix, string dateFormat, string replaceInvalidCharsWith, string viewDescription, string sheetDescription, string combinedDescription, out EventLoggingDS eventLogging) { InitializeViewsFirst(viewSources, sheetSources, parameters, viewParameters, sheetParameters, combinedParameters, projectInformationOnly, viewSeparator, viewCustomText1, viewCustomText2, viewAppendDateTime, sheetSeparator, sheetCustomText1, sheetCustomText2, sheetAppendDateTime, combinedSeparator, combinedCustomText1, combinedCustomText2, combinedAppendDateTime, suffix, dateFormat, replaceInvalidCharsWith, viewDescription, sheetDescription, combinedDescription, out eventLogging); }
        internal void PopulateUserControlForExportFormatFileNames(object viewSources, object sheetSources, List<FileNamingParameter> parameters, List<FileNamingParameter> viewParameters, List<FileNamingParameter> sheetParameters, List<FileNamingParameter> combinedParameters, bool projectInformationOnly, object viewSeparator, object viewCustomText1, object viewCustomText2, object viewAppendDateTime, object sheetSeparator, object sheetCustomText1, object sheetCustomText2, object sheetAppendDateTime, object combinedSeparator, object combinedCustomText1, object combinedCustomText2, object combinedAppendDateTime, string suffix, string dateFormat, string replaceInvalidCharsWith, string viewDescription, string sheetDescription, string combinedDescription, out EventLoggingDS eventLogging) { InitializeViewsFirst(viewSources, sheetSources, parameters, viewParameters, sheetParameters, combinedParameters, projectInformationOnly, viewSeparator, viewCustomText1, viewCustomText2, viewAppendDateTime, sheetSeparator, sheetCustomText1, sheetCustomText2, sheetAppendDateTime, combinedSeparator, combinedCustomText1, combinedCustomText2, combinedAppendDateTime, suffix, dateFormat, replaceInvalidCharsWith, viewDescription, sheetDescription, combinedDescription, out eventLogging); }
        internal void SetControls(object viewSources, object sheetSources, List<FileNamingParameter> parameters, List<FileNamingParameter> viewParameters, List<FileNamingParameter> sheetParameters, List<FileNamingParameter> combinedParameters, bool projectInformationOnly, object viewSeparator, object viewCustomText1, object viewCustomText2, object viewAppendDateTime, object sheetSeparator, object sheetCustomText1, object sheetCustomText2, object sheetAppendDateTime, object combinedSeparator, object combinedCustomText1, object combinedCustomText2, object combinedAppendDateTime, string suffix, string dateFormat, string replaceInvalidCharsWith, string viewDescription, string sheetDescription, string combinedDescription, out EventLoggingDS eventLogging) { InitializeViewsFirst(viewSources, sheetSources, parameters, viewParameters, sheetParameters, combinedParameters, projectInformationOnly, viewSeparator, viewCustomText1, viewCustomText2, viewAppendDateTime, sheetSeparator, sheetCustomText1, sheetCustomText2, sheetAppendDateTime, combinedSeparator, combinedCustomText1, combinedCustomText2, combinedAppendDateTime, suffix, dateFormat, replaceInvalidCharsWith, viewDescription, sheetDescription, combinedDescription, out eventLogging); }
        internal void Initialize(List<FileNamingParameter> viewSources, List<FileNamingParameter> sheetSources, List<FileNamingParameter> parameters, List<FileNamingParameter> viewParameters, List<FileNamingParameter> sheetParameters, List<FileNamingParameter> combinedParameters, bool projectInformationOnly, string viewSeparator, string viewCustomText1, string viewCustomText2, bool viewAppendDateTime, string sheetSeparator, string sheetCustomText1, string sheetCustomText2, bool sheetAppendDateTime, ExportFormat? combinedSeparator, string combinedCustomText1, string combinedCustomText2, bool combinedAppendDateTime, string suffix, string dateFormat, string replaceInvalidCharsWith, string viewDescription, string sheetDescription, string combinedDescription, out EventLoggingDS eventLogging) { InitializeViewsFirst(viewSources, sheetSources, parameters, viewParameters, sheetParameters, combinedParameters, projectInformationOnly, viewSeparator, viewCustomText1, viewCustomText2, viewAppendDateTime, sheetSeparator, sheetCustomText1, sheetCustomText2, sheetAppendDateTime, null, combinedCustomText1, combinedCustomText2, combinedAppendDateTime, suffix, dateFormat, replaceInvalidCharsWith, viewDescription, sheetDescription, combinedDescription, out eventLogging); }
    }
}
