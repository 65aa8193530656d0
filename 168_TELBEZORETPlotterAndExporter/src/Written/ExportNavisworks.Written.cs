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
    // Members ExportNavisworks's callers use that no piece declares, written from those calls.
    partial class ExportNavisworks
    {
        internal static List<string> GetAllCoordinatesDisplayText() { return default; }
        internal static List<string> GetAllParametersDisplayText() { return default; }
        internal static string NavisworksCoordinatesEnumToStr(NavisworksCoordinates value0) { return default; }
        internal static NavisworksCoordinates? NavisworksCoordinatesIntToEnum(int coordinatesEnumValue) { return default; }
        internal static NavisworksCoordinates? NavisworksCoordinatesStrToEnum(string text) { return default; }
        internal static string NavisworksParametersEnumToStr(NavisworksParameters value0) { return default; }
        internal static NavisworksParameters? NavisworksParametersIntToEnum(int parametersEnumValue) { return default; }
        internal static NavisworksParameters? NavisworksParametersStrToEnum(string text) { return default; }
        internal static EventLoggingDS ValidateChildRowSettings(PlotterAndExporterDS.ExportNavisworksSettingRow m_ExportNavisworksSettingID, SettingsValidationMode savingExportFormatSettingsFromEditor, RevitDocumentFunctions m_RevitDocumentFunctions, DateTime now, object pathName, bool value5, out string sErrorMessageDetails) { sErrorMessageDetails = default; return default; }
        internal static EventLoggingDS ValidateSettings(PlotterAndExporterDS.ExportNavisworksSettingRow r, SettingsValidationMode settingsValidationMode, RevitDocumentFunctions revitDocumentFunctions, DateTime printTime, string domainInEmailAddress, bool readFromFileOnDisplay, out string errorSubject) { errorSubject = default; return default; }
    }
}
