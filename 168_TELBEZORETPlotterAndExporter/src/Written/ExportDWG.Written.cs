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
    // Members ExportDWG's callers use that no piece declares, written from those calls.
    partial class ExportDWG
    {
        internal static EventLoggingDS AssertViewAndSheetCollectorsValidForExporting(PlotterAndExporterDS.ExportDWGSettingRow m_ExportDWGSettingGuid, SettingsValidationMode savingExportFormatSettingsFromEditor, RevitDocumentFunctions m_RevitAddInDLL, DateTime now, object pathName, bool value5, out string sFirstPDFFileToPlotFullPath) { sFirstPDFFileToPlotFullPath = default; return default; }
        internal static List<string> DropDownListACADFileOptions { get; set; }
        internal static ACADVersion? GetACADFileVersionEnum(string text) { return default; }
        internal static string GetACADFileVersionEnum(ACADVersion version) { return default; }
        internal static List<string> GetAllRevitExportDWGDXFSettingsNames(object value0, bool value1) { return default; }
        internal static DWGExportOptions GetExportOptionsForExportSetupNameFromRevitDocOrExternalFile(object currentDocument, string text, object value2) { return default; }
        internal static List<string> GetExportSettingsNames(object value0, bool value1) { return default; }
        internal static List<string> GetExportSetupNamesFromRevitDocOrExternalFile(object currentDocument, bool value1) { return default; }
        internal static List<string> LMIHOHIAJBDIKMLMCKADPGJDMJHMEENOBMNE(object value0, bool value1) { return default; }
        internal static ACADVersion? PDGIPBCHGMBMKJHNGPKDAIHAGGOJGBNMAFFI(object customSettingAutoCADFileVersionEnumValue) { return default; }
        internal static EventLoggingDS ValidateSettings(PlotterAndExporterDS.ExportDWGSettingRow r, SettingsValidationMode settingsValidationMode, RevitDocumentFunctions revitDocumentFunctions, DateTime printTime, string domainInEmailAddress, bool readFromFileOnDisplay, out string errorSubject) { errorSubject = default; return default; }
    }
}
