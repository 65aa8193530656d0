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
    // Members ExportDGN's callers use that no piece declares, written from those calls.
    partial class ExportDGN
    {
        // The export of this format under the name ExportDocument calls it by.
        internal EventLoggingDS Export(PlotterAndExporterDS.ExportDGNSettingRow exportDGNSettingRow, RevitDocumentFunctions revDocFnct, string toAllExport, ExportDocument value3) { return Process(exportDGNSettingRow, revDocFnct, toAllExport, value3); }
        internal static List<string> GetAllExportSettingsNames(Document document, bool includeCustom) { return default; }
        internal static DGNFileFormat? GetFileFormat(string text) { return default; }
        internal static string GetFileFormatName(DGNFileFormat exportToFileFormatEnumValue) { return default; }
        internal static List<string> GetFileFormatNames() { return default; }
        internal static string GetSeedFilesFolder() { return default; }
        internal static List<string> OHOGMGEGKHIDMJOHLEGCONLBINMPILMMFOCF(object value0, bool value1) { return default; }
        internal static List<string> SetDGNLayerMappingNameCollection(object value0, bool value1) { return default; }
        internal static EventLoggingDS ValidateAndCleanUpSettings(PlotterAndExporterDS.ExportDGNSettingRow m_dGNSettingsUniqueID, SettingsValidationMode savingExportFormatSettingsFromEditor, RevitDocumentFunctions m_revitDocumentFunctions, DateTime now, object pathName, bool value5, out string pdfCurrentSheetFileName) { pdfCurrentSheetFileName = default; return default; }
        internal static EventLoggingDS ValidateSettings(PlotterAndExporterDS.ExportDGNSettingRow r, SettingsValidationMode settingsValidationMode, RevitDocumentFunctions revitDocumentFunctions, DateTime printTime, string domainInEmailAddress, bool readFromFileOnDisplay, out string errorSubject) { errorSubject = default; return default; }
    }
}
