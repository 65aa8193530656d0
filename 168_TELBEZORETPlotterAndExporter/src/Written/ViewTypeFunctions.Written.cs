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
    // Members ViewTypeFunctions's callers use that no piece declares, written from those calls.
    partial class ViewTypeFunctions
    {
        internal static List<ViewType> GetSortedViewTypes(bool value0) { return ValidViewTypes(value0); }
        internal static List<ViewType> GetValidViewTypesForExportFormat(ExportFormat exportFormat, bool value1) { return ValidViewTypes(exportFormat, value1); }
        internal static List<ViewType> GetViewTypes(ExportFormat format, bool value1) { return ValidViewTypes(format, value1); }
        internal static List<ViewType> GetViewTypes(ExportFormat exportFormat, bool looksForSheets, bool value2) { return ValidViewTypes(exportFormat, looksForSheets, value2); }
        internal static List<ViewType> GetViewTypesList(ExportFormat thisExportFormat, bool value1) { return ValidViewTypes(thisExportFormat, value1); }
        internal static List<ViewType> GetViewTypesToIncludeInList(ExportFormat m_CurrentFormat, bool value1, bool value2) { return ValidViewTypes(m_CurrentFormat, value1, value2); }
        /// <summary>The categories a format exports the elements of (obfuscated name): the active document's model categories
        /// for a format that exports 3D views, none for one that prints or exports drawings only.</summary>
        internal static List<Category> GetValidCategories(ExportFormat format, bool includePlaceholders, bool orderByDisplayName)
        {
            Document document = Common.GetActiveRevitDbDocument(false);
            if (document == null || !ValidViewTypes(format, includePlaceholders, orderByDisplayName).Contains(ViewType.ThreeD)) return new List<Category>();
            return document.Settings.Categories.Cast<Category>().Where(category => category.CategoryType == CategoryType.Model).ToList();
        }
    }
}
