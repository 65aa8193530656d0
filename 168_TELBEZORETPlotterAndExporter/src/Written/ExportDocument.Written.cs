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
    // Members ExportDocument's callers use that no piece declares, written from those calls.
    partial class ExportDocument
    {
        internal bool CKIIDMCCONIHENJCAKINOMGLLPBJFEFKMGCJ { get; set; }
        internal bool CheckingExportPrintingResult { get; set; }
        internal static ExportDocument Create(ExportingMode runNow, object value1) { return default; }
        internal EventLoggingDS CreateFiles(RevitDocumentFunctions value0, object pathName, object value2, string logFilePath, string emailAddresses, ExportingMode runNow, bool value6, bool value7, IWin32Window value8, object value9, object value10, out bool cancelledByUser) { cancelledByUser = default; return default; }
        internal DateTime CurrentTimeStamp { get; set; }
        internal DateTime DateTimeForBatchProcess { get; set; }
        internal bool DateTimeStampedFolder { get; set; }
        internal void Dispose() { }
        internal bool EGKCBLGLBMPNBGNKMNIHHOLKLFOHKAPKCPPO(string progressMessage, int viewCount) { return default; }
        internal bool EmptyProject { get; set; }
        // The completion and progress events under the names the progress form subscribes by.
        internal event ExportCompletedEventHandler ExportCompletedEvent { add { ExportCompleted += value; } remove { ExportCompleted -= value; } }
        internal DateTime ExportDate { get; set; }
        internal DateTime ExportDateTime { get; set; }
        internal DateTime ExportGenerationTime { get; set; }
        internal event ExportProgressEventHandler ExportProgressEvent { add { ExportProgress += value; } remove { ExportProgress -= value; } }
        internal EventLoggingDS ExportRevitFile(RevitDocumentFunctions revitDocFunctions, string strSourceFileName, PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow, string xMLLogFileToCreate, string empty, ExportingMode scheduled, bool value6, bool value7, object value8, bool value9, bool value10, out bool blnShowError) { blnShowError = default; return default; }
        internal DateTime ExportStartTime { get; set; }
        internal FileErrorHandlingOption FileWriteErrorHandling { get; set; }
        internal bool ForceFileCreationOnExportError { get; set; }
        internal bool IsDryRun { get; set; }
        internal bool IsFeatureRestricted(object exportModelCompareAppendVersionKey, int value1, object value2, object value3) { return default; }
        internal bool IsPrevalidation { get; set; }
        internal bool IsScheduledProcessing { get; set; }
        internal DateTime LastAccessTimeDocument { get; set; }
        internal DateTime MNNIGEHDBDBANCHCBHHBLCILPFIOPPFPNCNI { get; set; }
        internal DateTime ModelSaveTime { get; set; }
        internal void OnTaskProgress(ExportProgressEventArgs args) { }
        internal bool PDFDocumentConstruction_UserCanceled(string progressText, int? totalExportsToRun, string value2, int? value3) { return default; }
        internal IWin32Window ParentForm { get; set; }
        internal bool ReturnEarlySuccessfullyNoExport { get; set; }
        internal static void SendLogEmail(EventLoggingDSFunctions accumulatedEvents, object value1, object ellipsesUnicode, object value3, object text) { }
        internal bool SetLongProgressOperation(string progressStatusText, int eventTotal, object value2, object value3) { return default; }
        internal bool UpdateExportProgress(string strEventMessage, int uCountOfPotentialExportedViews, object value2, object value3) { return default; }
        internal bool UpdateProgress(string strProgressMessage, int? totalQualifiedViews, object value2, object value3) { return default; }
        internal bool UpdateProgressAndCheckForPause(string exportingIFC, int value1, object value2, object value3) { return default; }
        internal bool UpdateProgressBar(string exportAlgorithm_Exporting, int totalSheetCallbackProgress) { return default; }
        internal bool UserInterfaceUpdate(string progressboarDlg, int value1) { return default; }
    }
}
