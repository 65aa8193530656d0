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
    // Members CommonExportFormatValidation's callers use that no piece declares, written from those calls.
    partial class CommonExportFormatValidation
    {
        internal static void AttemptingToValidateExportFolderPath(object exportToFolder, bool value1, bool value2, DateTime currentTime, object dateFormat, SettingsValidationMode settingsValidationMode, EventLoggingDSFunctions result, string processTypeName, string instanceName, bool taskDialogVersionExceedsMinimum, out string formattedCustomFolder) { ValidateOutputDirectory(Convert.ToString(exportToFolder), value1, value2, currentTime, Convert.ToString(dateFormat), settingsValidationMode, result, processTypeName, instanceName, taskDialogVersionExceedsMinimum, out formattedCustomFolder); }
        internal static void CheckTargetDirectoryAndCreateTimestampedSubfoldersIfNeeded(object exportToFolder, bool value1, bool value2, DateTime dateTimeForBatchProcess, string dateFormat, SettingsValidationMode settingsValidationMode, EventLoggingDSFunctions eventLoggingDSFunctions, string logSrc, string logDateTimeStamp, bool checkingExportPrintingResult, out string exportTargetDirectory) { ValidateOutputDirectory(Convert.ToString(exportToFolder), value1, value2, dateTimeForBatchProcess, dateFormat, settingsValidationMode, eventLoggingDSFunctions, logSrc, logDateTimeStamp, checkingExportPrintingResult, out exportTargetDirectory); }
        internal static void NPCIGHAJLJDCFAJCMMEKILJPLFMFIBHDCEAL(object exportToFolder, bool value1, bool value2, DateTime exportDateTime, object dateFormat, SettingsValidationMode mode, EventLoggingDSFunctions eventLogging, string eventSource, string settingsFileInfo, bool simulate, out string exportFolder) { ValidateOutputDirectory(Convert.ToString(exportToFolder), value1, value2, exportDateTime, Convert.ToString(dateFormat), mode, eventLogging, eventSource, settingsFileInfo, simulate, out exportFolder); }
        internal static void ValidateExportFolder(string exportToFolder, bool value1, bool value2, DateTime exportGenerationTime, string dateFormat, SettingsValidationMode settingsValidationMode, EventLoggingDSFunctions eventLoggingFunctions, string eventDataElementName, string exportFolderPath, bool forPrevalidation, out string exportFolderPathOUT) { ValidateOutputDirectory(exportToFolder, value1, value2, exportGenerationTime, dateFormat, settingsValidationMode, eventLoggingFunctions, eventDataElementName, exportFolderPath, forPrevalidation, out exportFolderPathOUT); }
        internal static void ValidateExportFolderSettings(string exportToFolder, bool value1, bool value2, DateTime exportDate, string dateFormat, SettingsValidationMode mode, EventLoggingDSFunctions settingsValidationEventsRecorder, string exportEventType, string planSet, bool emptyProjectParameters, out string exportFolder) { ValidateOutputDirectory(exportToFolder, value1, value2, exportDate, dateFormat, mode, settingsValidationEventsRecorder, exportEventType, planSet, emptyProjectParameters, out exportFolder); }
        internal static void ValidateExportFormatRow(string exportToFolder, bool value1, bool value2, DateTime dateTimeOfProcessingStart, object dateFormat, SettingsValidationMode validationMode, EventLoggingDSFunctions eventLoggingDSFunctions, string contextKey, string strTimeStamp, bool forceFileCreationOnExportError, out string destinationFolder) { ValidateOutputDirectory(exportToFolder, value1, value2, dateTimeOfProcessingStart, Convert.ToString(dateFormat), validationMode, eventLoggingDSFunctions, contextKey, strTimeStamp, forceFileCreationOnExportError, out destinationFolder); }
        internal static void ValidateExportToPath(string exportToFolder, bool value1, bool value2, DateTime timeStamp, string dateFormat, SettingsValidationMode validationMode, EventLoggingDSFunctions returnLog, string exportFormatName, string documentPathName, bool dateTimeStampedFolder, out string formula) { ValidateOutputDirectory(exportToFolder, value1, value2, timeStamp, dateFormat, validationMode, returnLog, exportFormatName, documentPathName, dateTimeStampedFolder, out formula); }
        internal static void ValidateSettings(string exportToFolder, bool value1, bool value2, DateTime pModelSaveTime, object dateFormat, SettingsValidationMode pSettingsValidationMode, EventLoggingDSFunctions value6, string value7, string pSelectedConfigName, bool pReturnEarlySuccessfullyNoSave, out string pExportFolder) { ValidateOutputDirectory(exportToFolder, value1, value2, pModelSaveTime, Convert.ToString(dateFormat), pSettingsValidationMode, value6, value7, pSelectedConfigName, pReturnEarlySuccessfullyNoSave, out pExportFolder); }
    }
}
