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
    // Members ProjectViewRowUtils's callers use that no piece declares, written from those calls.
    partial class ProjectViewRowUtils
    {
        /// <summary>The numbers of the sheets a view is placed on (those that are whole numbers), in order.</summary>
        internal static IList<int> GetSheetNumberListForView(DashboardDS.ProjectViewRow projectViewRow, Document document, IList<Element> allSheets)
        {
            SortedSet<int> numbers = new SortedSet<int>();
            ElementId viewId = new ElementId(projectViewRow.ElementID);
            foreach (ViewSheet sheet in (allSheets ?? RevisionUtils.GetAllViewSheetsForDocument(document)).OfType<ViewSheet>())
            {
                int number;
                if (sheet.GetAllPlacedViews().Contains(viewId) && int.TryParse(sheet.SheetNumber, out number)) numbers.Add(number);
            }
            return numbers.ToList();
        }
    }
}
