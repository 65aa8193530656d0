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
    // Members WildcardSearchLibrary's callers use that no piece declares, written from those calls.
    partial class WildcardSearchLibrary
    {
        internal static string GetDefaultLibraryFilePath() { return DefaultTableLibraryFileName(); }
    }
}
