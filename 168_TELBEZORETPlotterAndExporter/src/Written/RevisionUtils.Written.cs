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
    // Members RevisionUtils's callers use that no piece declares, written from those calls.
    partial class RevisionUtils
    {
        internal static IList<Element> GetAllViewSheetsForDocument(Document document) { return default; }
        internal static List<ElementId> GetBaseDrawingAndScheduleRevisionIds(Document value0, string productionRevisionDescription, int scheduleSheetInstanceCount) { return default; }
        internal static List<Element> GetRevisionClouds(Document document) { return default; }
        internal static IList<Element> GetRevisionElements(Document aDocument) { return default; }
        internal static void GetSheetViewportAndScheduleInstanceInfo(Document value0, out int viewportCount, out ElementId autoCalloutSheetNumberParamID, out int scheduleSheetInstanceCount, out ElementId autoCalloutDetailNumberParamID) { viewportCount = default; autoCalloutSheetNumberParamID = default; scheduleSheetInstanceCount = default; autoCalloutDetailNumberParamID = default; }
    }
}
