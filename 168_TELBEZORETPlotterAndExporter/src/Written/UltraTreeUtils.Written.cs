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
    // Members UltraTreeUtils's callers use that no piece declares, written from those calls.
    partial class UltraTreeUtils
    {
        internal static List<UltraTreeNode> EKPNFDMKEPGIIHODJDMDHKAPMLEEPEDJAKFE(object value0, bool value1) { return default; }
        internal static List<UltraTreeNode> FlattenTree(object value0, bool value1) { return default; }
        internal static List<UltraTreeNode> GBFPDKGLEDAKNCKOOKPCLLEDBCFFIIHIIPEM(object value0, bool value1) { return default; }
        internal static List<UltraTreeNode> GetAllDescendantNodes(object revitProjectSelectedNode) { return default; }
        internal static List<UltraTreeNode> GetAllNodes(object printSetTree, bool value1) { return default; }
        internal static List<UltraTreeNode> GetAllNonContainedNodes(UltraTreeNode selectedTreeNode) { return default; }
        internal static List<UltraTreeNode> GetAllTreeNodes(UltraTree outputFormatsControl, bool value1) { return default; }
        internal static List<UltraTreeNode> GetCheckedNodes(UltraTreeNode rightClickNode) { return default; }
        internal static List<UltraTreeNode> GetCheckedNodes(object ultraTreeSource, bool value1) { return default; }
        internal static List<UltraTreeNode> GetChildNodes(object revitProjectSelectedNode) { return default; }
        internal static List<UltraTreeNode> GetDocumentExportNodes(object value0) { return default; }
        internal static List<UltraTreeNode> GetExportSettingNodes(object value0) { return default; }
        internal static List<UltraTreeNode> GetOnlyCheckedNodes(UltraTreeNode selectedTreeNode) { return default; }
        internal static List<UltraTreeNode> GetOnlyCheckedTreeNodes(UltraTree myViewsControl, bool value1) { return default; }
        internal static List<UltraTreeNode> GetRevitDocumentNodesList(object value0, bool value1) { return default; }
        internal static List<UltraTreeNode> GetSelectedDocumentExportNodes(object value0) { return default; }
        internal static List<UltraTreeNode> GetSelectedTopLevelExportNodes(object value0, bool value1) { return default; }
        internal static List<UltraTreeNode> GetTopLevelExportNodes(object value0, bool value1) { return default; }
        internal static List<UltraTreeNode> GetUncheckedNodes(object rightClickNode) { return default; }
        internal static List<UltraTreeNode> GetUncheckedNodes(object ultraTreePopulatedData, bool value1) { return default; }
        internal static List<UltraTreeNode> NGCKJEJNGPOIAJIDKNOLNAGGLMJBPODHDFOE(object value0) { return default; }
        internal static List<UltraTreeNode> PCBHBMCGIJGHMHNHGAMBPGKHGDKJJKKFLAPM(object value0) { return default; }
    }
}
