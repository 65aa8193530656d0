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
        // The formats tree: its top nodes are the formats (documents of the export, in the menus' words), their child nodes
        // the entries exported.
        /// <summary>Every node of the tree, or only its entries (the nodes with a parent and no children).</summary>
        internal static List<UltraTreeNode> FlattenTree(UltraTree tree, bool includeChildren) { return includeChildren ? LazyGetAllNodes(tree, false) : tree.Nodes.ToList(); }
        /// <summary>Every node of the tree (or only its entries, as LazyGetAllNodes gives them).</summary>
        internal static List<UltraTreeNode> GetAllTreeNodes(UltraTree tree, bool ignoreRoot) { return LazyGetAllNodes(tree, ignoreRoot); }
        internal static List<UltraTreeNode> GetOnlyCheckedTreeNodes(UltraTree tree, bool ignoreRoot) { return LazyGetCheckedNodes(tree, ignoreRoot); }
        /// <summary>The nodes below a node, to any depth.</summary>
        internal static List<UltraTreeNode> GetAllNonContainedNodes(UltraTreeNode node) { return LazyGetDescendentNodes(node); }
        internal static List<UltraTreeNode> GetOnlyCheckedNodes(UltraTreeNode node) { return LazyGetCheckedDescendentNodes(node); }
        /// <summary>The formats (the tree's top nodes).</summary>
        internal static List<UltraTreeNode> GetRevitDocumentNodesList(UltraTree tree, bool ignoreRoot) { return tree.Nodes.ToList(); }
        /// <summary>The formats that have entries to export.</summary>
        internal static List<UltraTreeNode> GetTopLevelExportNodes(UltraTree tree, bool ignoreRoot) { return tree.Nodes.Where(node => node.Nodes.Count > 0).ToList(); }
        internal static List<UltraTreeNode> GetSelectedTopLevelExportNodes(UltraTree tree, bool ignoreRoot) { return GetTopLevelExportNodes(tree, ignoreRoot).Where(node => node.Selected).ToList(); }
        /// <summary>A format's entries.</summary>
        internal static List<UltraTreeNode> GetExportSettingNodes(UltraTreeNode formatNode) { return formatNode.Nodes.ToList(); }
        /// <summary>A format's entries that have entries of their own to export (a sheet set's sheets).</summary>
        internal static List<UltraTreeNode> GetDocumentExportNodes(UltraTreeNode formatNode) { return formatNode.Nodes.Where(node => node.Nodes.Count > 0).ToList(); }
        internal static List<UltraTreeNode> GetSelectedDocumentExportNodes(UltraTreeNode formatNode) { return GetDocumentExportNodes(formatNode).Where(node => node.Selected).ToList(); }
    }
}
