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
        // The e-mail server the logs are sent through: the product's SMTP settings.
        internal string EmailFromAddress => Common.GetServerSettingsForGlobalApplicationData()?.EmailFromAddress;
        internal string EmailServer => Common.GetServerSettingsForGlobalApplicationData()?.EmailServer;
        internal string EmailServerAuthPassword => Common.GetServerSettingsForGlobalApplicationData()?.EmailServerAuthPassword;
        internal string EmailServerAuthUserName => Common.GetServerSettingsForGlobalApplicationData()?.EmailServerAuthUserName;
        internal int EmailServerPort => Common.GetServerSettingsForGlobalApplicationData()?.EmailServerPort ?? 0;
        internal bool EmailServerSendUsingSSL => Common.GetServerSettingsForGlobalApplicationData()?.EmailServerSendUsingSSL ?? false;

        /// <summary>The settings' errors: a log or work folder that is not set or holds characters a path cannot, a log
        /// retention below a day while old logs are deleted; with the warnings, a date format that is not offered.</summary>
        internal EventLoggingDS ValidateData(bool includeWarnings)
        {
            EventLoggingDSFunctions events = new EventLoggingDSFunctions(Common.GetProductName(), true, false, false);
            foreach (KeyValuePair<string, string> folder in new Dictionary<string, string> { { "log files folder", LogFilesFolder }, { "work to do folder", WorkToDoFolder } })
            {
                if (string.IsNullOrWhiteSpace(folder.Value) || folder.Value.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                    events.AddEvent(SeverityLevel.Error, string.Format("The {0} \"{1}\" is not a valid folder.", folder.Key, folder.Value));
            }
            if (AutoDeleteOldLogFiles && AutoDeleteLogFilesOlderThanDays < 1)
                events.AddEvent(SeverityLevel.Error, "Old log files are deleted after less than a day.");
            if (includeWarnings && !string.IsNullOrWhiteSpace(DateFormat) && !TELBEZO.Revit.UserControls.DateFormats.GetValidDateFormats().Contains(DateFormat))
                events.AddEvent(SeverityLevel.Warning, string.Format("The date format \"{0}\" is not one of those offered.", DateFormat));
            return events.EventLoggingDS;
        }

        /// <summary>Whether the settings came from the settings file (they are only the defaults when it cannot be read).</summary>
        internal bool AnySettingLoaded() { return File.Exists(SideBySideMasterPDFDefaultSettingsFile()); }
    }
}
