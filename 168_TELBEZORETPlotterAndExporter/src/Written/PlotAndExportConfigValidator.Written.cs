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
    // Members PlotAndExportConfigValidator's callers use that no piece declares, written from those calls.
    partial class PlotAndExportConfigValidator
    {
        // The configuration's validation under the names ExportDocument and MainForm call it by.
        internal static EventLoggingDS Validate(PlotterAndExporterDS.PlotAndExportConfigRow config, RevitDocumentFunctions revDocFnct, string domainInEmailAddress, SettingsValidationMode settingsValidationMode, bool validateExportProcessingSettings, DateTime printTime, bool readFromFileOnDisplay, Form form) { return ValidatePlotAndExportConfiguration(config, revDocFnct, domainInEmailAddress, settingsValidationMode, validateExportProcessingSettings, printTime, readFromFileOnDisplay, form); }
        internal static EventLoggingDS ValidatePlotAndExportConfig(PlotterAndExporterDS.PlotAndExportConfigRow config, RevitDocumentFunctions revitDocumentFunctions, string pathName, SettingsValidationMode settingsValidationMode, bool validateExportProcessingSettings, DateTime now, bool includeWarnings, IWin32Window owner) { return ValidatePlotAndExportConfiguration(config, revitDocumentFunctions, pathName, settingsValidationMode, validateExportProcessingSettings, now, includeWarnings, owner as Form); }
    }
}
