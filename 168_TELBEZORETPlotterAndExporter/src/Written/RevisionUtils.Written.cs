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
        internal static IList<Element> GetAllViewSheetsForDocument(Document document) { return new FilteredElementCollector(document).OfClass(typeof(ViewSheet)).ToElements(); }
        internal static List<Element> GetRevisionClouds(Document document) { return new FilteredElementCollector(document).OfClass(typeof(RevisionCloud)).ToElements().ToList(); }
        /// <summary>The document's revisions and revision clouds.</summary>
        internal static IList<Element> GetRevisionElements(Document document) { return GetAllDocumentRevisions(document).Concat(GetRevisionClouds(document)).ToList(); }

        /// <summary>The revisions a production run keeps: those described as the production revision (every one when no
        /// description is given); none when the document places no schedules on sheets and a description is given.</summary>
        internal static List<ElementId> GetBaseDrawingAndScheduleRevisionIds(Document document, string productionRevisionDescription, int scheduleSheetInstanceCount)
        {
            IEnumerable<Revision> revisions = GetAllDocumentRevisions(document).OfType<Revision>();
            if (!string.IsNullOrWhiteSpace(productionRevisionDescription))
            {
                revisions = revisions.Where(revision => string.Equals(revision.Description, productionRevisionDescription, StringComparison.OrdinalIgnoreCase));
            }
            return revisions.Select(revision => revision.Id).ToList();
        }

        /// <summary>The document's viewports and schedules placed on sheets, and the parameters (by the names the reference data
        /// give them) that number the callouts of drawings placed as references (null when the document has none).</summary>
        internal static void GetSheetViewportAndScheduleInstanceInfo(Document document, out int viewportCount, out ElementId autoCalloutSheetNumberParamID, out int scheduleSheetInstanceCount, out ElementId autoCalloutDetailNumberParamID)
        {
            viewportCount = new FilteredElementCollector(document).OfClass(typeof(Viewport)).ToElements().Count;
            scheduleSheetInstanceCount = new FilteredElementCollector(document).OfClass(typeof(ScheduleSheetInstance)).ToElements().Count;
            IList<Element> parameters = new FilteredElementCollector(document).OfClass(typeof(ParameterElement)).ToElements();
            autoCalloutSheetNumberParamID = parameters.FirstOrDefault(parameter => parameter.Name == "Auto Callout Sheet Number")?.Id;
            autoCalloutDetailNumberParamID = parameters.FirstOrDefault(parameter => parameter.Name == "Auto Callout Detail Number")?.Id;
        }
    }
}
