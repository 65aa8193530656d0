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
    // Members frmAddToMultipleFormats's callers use that no piece declares, written from those calls.
    partial class frmAddToMultipleFormats
    {
        internal CheckedListBox AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ { get; set; }
        internal List<UltraTreeNode> AOKNKMMFNFHEFGDALKBFNHKDMFJMMAAJGFDL() { return default; }
        internal Label BLOPIGLIJBODEHLELBIMDHPMDFNFMCPKDKHP { get; set; }
        internal void CheckItems_Click(IWin32Window value0, object value1) { }
        internal void GDNFJJLCOALBDOAEGDPJDCAEBALMGFILELOD(IWin32Window value0, object value1) { }
        internal List<UltraTreeNode> GetCheckedFormatNodes() { return default; }
        internal List<UltraTreeNode> GetSelectedNodes() { return default; }
        internal void SetParent(IWin32Window value0, object value1) { }
        internal Label lblItemsToBeChanged { get; set; }
        internal CheckedListBox lstbxItemsToBeChanged { get; set; }
        internal CheckedListBox ultraListBox { get; set; }
    }
}
