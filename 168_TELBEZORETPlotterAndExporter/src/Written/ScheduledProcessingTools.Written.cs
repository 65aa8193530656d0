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
    // Members ScheduledProcessingTools's callers use that no piece declares, written from those calls.
    partial class ScheduledProcessingTools
    {
        // The batch start's names for the steps this class holds under others: finding the first work file and opening its model.
        internal static EventLoggingDS GetWorkToDo(int appRevitVersion, out bool workToDoFileFound, out RevitAddInWorkToDoDS workToDoDS, out PlotterAndExporterDS plotterAndExporterDS) { return GetWorkToDoFirstFile(appRevitVersion, out workToDoFileFound, out workToDoDS, out plotterAndExporterDS); }
        internal static EventLoggingDS OpenRevitDocument(RevitAddInWorkToDoDS.WorkToDoRow workToDoRow, Application application, out Document document, out bool documentWasOpenedForProcessing, out string documentPathOpenedForProcessing) { return OpenRevitFileFromWorkToDo(workToDoRow, application, out document, out documentWasOpenedForProcessing, out documentPathOpenedForProcessing); }
        /// <summary>Revit is closed after a batch when the scheduled processor that started it is running.</summary>
        internal static bool RequestShutdown() { return CheckProcessRunning(); }
        internal static SimpleWorksetConfiguration SimpleWorksetConfiguration { get; set; }
    }
}
