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
        /// <summary>A new instance holding the defaults.</summary>
        internal static PlotterAndExporterDefaultSettings CreateDefaultPlotterAndExporterDefaultSettingsInstance() { return new PlotterAndExporterDefaultSettings(); }
        /// <summary>The folder exports go to by default: PlotAndExport in the user's documents.</summary>
        internal static string GetDefaultPlotAndExportFolderLocation() { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PlotAndExport"); }
        /// <summary>Takes the values of the settings file (made with the defaults when there is none).</summary>
        internal void LoadPlotterAndExporterDefaultSettingsFromFile()
        {
            PlotterAndExporterDefaultSettings saved = GetSettings();
            foreach (System.Reflection.PropertyInfo property in typeof(PlotterAndExporterDefaultSettings).GetProperties())
            {
                if (property.CanRead && property.CanWrite) property.SetValue(this, property.GetValue(saved));
            }
        }
        internal string EmailFromAddress { get; set; }
        internal string EmailServer { get; set; }
        internal string EmailServerAuthPassword { get; set; }
        internal string EmailServerAuthUserName { get; set; }
        internal int EmailServerPort { get; set; }
        internal bool EmailServerSendUsingSSL { get; set; }
        internal EventLoggingDS ValidateData(bool value0) { return default; }
            internal bool AnySettingLoaded() { return default; }
    }
}
