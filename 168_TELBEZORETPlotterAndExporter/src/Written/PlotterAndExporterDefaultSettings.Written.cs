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
    // Members PlotterAndExporterDefaultSettings's callers use that no piece declares, written from those calls.
    partial class PlotterAndExporterDefaultSettings
    {
        internal PlotterAndExporterDefaultSettings CreateDefaultPlotterAndExporterDefaultSettingsInstance() { return default; }
        /// <summary>The folder exports go to by default: PlotAndExport in the user's documents.</summary>
        internal static string GetDefaultPlotAndExportFolderLocation() { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PlotAndExport"); }
        internal void LoadPlotterAndExporterDefaultSettingsFromFile() { }
        internal static PlotterAndExporterDefaultSettings LoadSettings(PlotterAndExporterDefaultSettings settings) { return default; }
            internal bool CanSave() { return default; }
        internal string EmailFromAddress { get; set; }
        internal string EmailServer { get; set; }
        internal string EmailServerAuthPassword { get; set; }
        internal string EmailServerAuthUserName { get; set; }
        internal int EmailServerPort { get; set; }
        internal bool EmailServerSendUsingSSL { get; set; }
        internal void Save() { }
        internal EventLoggingDS ValidateData(bool value0) { return default; }
            internal bool AnySettingLoaded() { return default; }
    }
}
