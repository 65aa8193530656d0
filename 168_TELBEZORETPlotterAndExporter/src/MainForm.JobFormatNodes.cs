/*
 * Adds export-format entries to SimpleTree, one node per call. Each node gets a fresh Guid in its
 * Tag and a key taken from the running counter auOldServerLastSelectedNodeIndex.
 * ResetCurrentPlotAndExportConfigRow then sets up the current config row for that format and Guid.
 * Copy_ExportFormatNode follows the same path, then overwrites the new node's settings row with
 * the source node's values and passes both nodes to CopyPlotMenuSettings. Both methods read and
 * advance the same counter, and both handle MODEL_COMPARE in a separate block after the enum loop.
 */
namespace TELBEZO.RET.PlotterAndExporter
{
    using TELBEZO.RET.PlotterAndExporterData;
    using Infragistics.Win.UltraWinTree;
    using System;
    using System.Windows.Forms;

    internal partial class MainForm : Form
    {
        /// <summary>
        /// Appends a node for the given format and resets the current config row for it. Nothing is
        /// added when GetPlotAndExportConfigRowCountFor reports rows for the current counter value.
        /// </summary>
        public void Add_ExportFormatNode(ExportFormat format)
        {
            // Number shown at the front of the node text. It is one past the current node count,
            // so with 3 nodes the next text reads "4-" plus the display name. It is 1 when the
            // tree is null or empty.
            int index = 1;
            if ((this.SimpleTree != null) && (this.SimpleTree.Nodes.Count > 0))
            {
                index = this.SimpleTree.Nodes.Count + 1;
            }
            // Walks every enum value but acts only on the one equal to format, so this loop builds
            // at most one node.
            foreach (ExportFormat format2 in Enum.GetValues(typeof(ExportFormat)))
            {
                if (format2 == format)
                {
                    // MODEL_COMPARE is skipped here and built by the block after the loop, which
                    // uses different selection settings.
                    if (format2 == ExportFormat.MODEL_COMPARE)
                    {
                        continue;
                    }
                    Guid tag = Guid.NewGuid();
                    string displayName = ExportFormatUtils.GetDisplayName(format2);
                    // The node key comes from the counter, not from the shown number, so keys and
                    // visible numbers can differ once nodes have been skipped or removed.
                    UltraTreeNode node = new UltraTreeNode(this.auOldServerLastSelectedNodeIndex.ToString(), index.ToString() + "-" + displayName);
                    node.Tag = tag;
                    // Regular format nodes allow extended selection with drag.
                    node.Override.SelectionType = SelectType.ExtendedAutoDrag;
                    node.Override.ItemHeight = 30;
                    node.Override.NodeStyle = NodeStyle.Standard;
                    // The node is added only when no config rows exist for this counter value.
                    // Otherwise the node is dropped, the counter stays put and
                    // CurrentPlotAndExportConfigRow is left as it was.
                    if (this.GetPlotAndExportConfigRowCountFor(this.auOldServerLastSelectedNodeIndex) == 0)
                    {
                        this.SimpleTree.Nodes.Add(node);
                        // The counter advances only after a successful add, so the next node gets
                        // a new key.
                        this.auOldServerLastSelectedNodeIndex++;
                        // The Guid in the node Tag is what links the node to its settings rows.
                        // The copy path looks those rows up by this value.
                        this.CurrentPlotAndExportConfigRow = this.ResetCurrentPlotAndExportConfigRow(format, tag);
                    }
                }
            }
            // MODEL_COMPARE nodes use single selection and no NodeStyle override, unlike the
            // drag-enabled nodes built in the loop.
            if (ExportFormat.MODEL_COMPARE == format)
            {
                Guid guid2 = Guid.NewGuid();
                string text2 = ExportFormatUtils.GetDisplayName(format);
                UltraTreeNode node2 = new UltraTreeNode(this.auOldServerLastSelectedNodeIndex.ToString(), index.ToString() + "-" + text2);
                node2.Tag = guid2;
                node2.Override.ItemHeight = 30;
                node2.Override.SelectionType = SelectType.Single;
                if (this.GetPlotAndExportConfigRowCountFor(this.auOldServerLastSelectedNodeIndex) == 0)
                {
                    this.SimpleTree.Nodes.Add(node2);
                    this.auOldServerLastSelectedNodeIndex++;
                    this.CurrentPlotAndExportConfigRow = this.ResetCurrentPlotAndExportConfigRow(format, guid2);
                }
            }
        }

        /// <summary>
        /// Works like Add_ExportFormatNode, but the new node starts checked and its format settings
        /// are copied from originalNode. The Tag of originalNode must hold a Guid for the cast
        /// further down to succeed.
        /// </summary>
        public void Copy_ExportFormatNode(ExportFormat format, UltraTreeNode originalNode)
        {
            int index = 1;
            if ((this.SimpleTree != null) && (this.SimpleTree.Nodes.Count > 0))
            {
                index = this.SimpleTree.Nodes.Count + 1;
            }
            foreach (ExportFormat format2 in Enum.GetValues(typeof(ExportFormat)))
            {
                if (format2 == format)
                {
                    if (format2 == ExportFormat.MODEL_COMPARE)
                    {
                        continue;
                    }
                    Guid tag = Guid.NewGuid();
                    string displayName = ExportFormatUtils.GetDisplayName(format2);
                    UltraTreeNode node = new UltraTreeNode(this.auOldServerLastSelectedNodeIndex.ToString(), index.ToString() + "-" + displayName);
                    node.Tag = tag;
                    // Unlike a node built by Add_ExportFormatNode, a copied node starts checked.
                    node.CheckedState = CheckState.Checked;
                    node.Override.SelectionType = SelectType.ExtendedAutoDrag;
                    node.Override.ItemHeight = 30;
                    node.Override.NodeStyle = NodeStyle.Standard;
                    if (this.GetPlotAndExportConfigRowCountFor(this.auOldServerLastSelectedNodeIndex) == 0)
                    {
                        this.SimpleTree.Nodes.Add(node);
                        this.auOldServerLastSelectedNodeIndex++;
                        this.CurrentPlotAndExportConfigRow = this.ResetCurrentPlotAndExportConfigRow(format, tag);
                        // The source node's Guid identifies the settings row to copy from.
                        // Unboxing throws if the Tag is null or not a Guid.
                        Guid guid2 = (Guid) originalNode.Tag;
                        // The branch is picked from the new node's text, which carries the display
                        // name of format, rather than from format directly.
                        if (this.AddOrEditDialogTypeFromNodeText(node.Text) == ExportFormat.PDF)
                        {
                            // Both rows come from CurrentPlotAndExportConfigRow, which was just
                            // reset: the source is found by the original Guid and the target by
                            // the new tag.
                            PlotterAndExporterData.PlotterAndExporterDS.ExportPDFSettingRow exportPDFSettingRowWithID = this.CurrentPlotAndExportConfigRow.GetSingleExportPDFSettingRowWithID(guid2);
                            PlotterAndExporterData.PlotterAndExporterDS.ExportPDFSettingRow row2 = this.CurrentPlotAndExportConfigRow.GetSingleExportPDFSettingRowWithID(tag);
                            // Editing this shallow copy leaves the source row's values untouched.
                            object[] objArray = exportPDFSettingRowWithID.ItemArray.Clone() as object[];
                            // Column 0 keeps the target row's own value, so only the remaining
                            // columns are copied. For example, source {A, x, y} and target {B, p,
                            // q} end up as target {B, x, y}.
                            objArray[0] = row2.ItemArray[0];
                            // Assigning ItemArray writes every column of the target row in one
                            // step.
                            row2.ItemArray = objArray;
                            // AcceptChanges marks the row Unchanged, so the copied values become
                            // its current original state rather than pending edits.
                            row2.AcceptChanges();
                        }
                        else if (this.AddOrEditDialogTypeFromNodeText(node.Text) == ExportFormat.EMAIL_PDF)
                        {
                            // EMAIL_PDF copies a printer settings row, using the same
                            // keep-column-0 pattern as PDF.
                            PlotterAndExporterData.PlotterAndExporterDS.ExportPrinterSettingRow exportPrinterSettingRowWithID = this.CurrentPlotAndExportConfigRow.GetSingleExportPrinterSettingRowWithID(guid2);
                            PlotterAndExporterData.PlotterAndExporterDS.ExportPrinterSettingRow row4 = this.CurrentPlotAndExportConfigRow.GetSingleExportPrinterSettingRowWithID(tag);
                            object[] objArray2 = exportPrinterSettingRowWithID.ItemArray.Clone() as object[];
                            objArray2[0] = row4.ItemArray[0];
                            row4.ItemArray = objArray2;
                            row4.AcceptChanges();
                        }
                        else if (this.AddOrEditDialogTypeFromNodeText(node.Text) == ExportFormat.DGN)
                        {
                            // DGN, DWG, DXF, DWF_DWFX, IFC, FBX and Navisworks each repeat this
                            // pattern on their own settings table.
                            PlotterAndExporterData.PlotterAndExporterDS.ExportDGNSettingRow exportDGNSettingRowWithID = this.CurrentPlotAndExportConfigRow.GetSingleExportDGNSettingRowWithID(guid2);
                            PlotterAndExporterData.PlotterAndExporterDS.ExportDGNSettingRow row6 = this.CurrentPlotAndExportConfigRow.GetSingleExportDGNSettingRowWithID(tag);
                            object[] objArray3 = exportDGNSettingRowWithID.ItemArray.Clone() as object[];
                            objArray3[0] = row6.ItemArray[0];
                            row6.ItemArray = objArray3;
                            row6.AcceptChanges();
                        }
                        else if (this.AddOrEditDialogTypeFromNodeText(node.Text) == ExportFormat.DWG)
                        {
                            PlotterAndExporterData.PlotterAndExporterDS.ExportDWGSettingRow exportDWGSettingRowWithID = this.CurrentPlotAndExportConfigRow.GetSingleExportDWGSettingRowWithID(guid2);
                            PlotterAndExporterData.PlotterAndExporterDS.ExportDWGSettingRow row8 = this.CurrentPlotAndExportConfigRow.GetSingleExportDWGSettingRowWithID(tag);
                            object[] objArray4 = exportDWGSettingRowWithID.ItemArray.Clone() as object[];
                            objArray4[0] = row8.ItemArray[0];
                            row8.ItemArray = objArray4;
                            row8.AcceptChanges();
                        }
                        else if (this.AddOrEditDialogTypeFromNodeText(node.Text) == ExportFormat.DXF)
                        {
                            PlotterAndExporterData.PlotterAndExporterDS.ExportDXFSettingRow exportDXFSettingRowWithID = this.CurrentPlotAndExportConfigRow.GetSingleExportDXFSettingRowWithID(guid2);
                            PlotterAndExporterData.PlotterAndExporterDS.ExportDXFSettingRow row10 = this.CurrentPlotAndExportConfigRow.GetSingleExportDXFSettingRowWithID(tag);
                            object[] objArray5 = exportDXFSettingRowWithID.ItemArray.Clone() as object[];
                            objArray5[0] = row10.ItemArray[0];
                            row10.ItemArray = objArray5;
                            row10.AcceptChanges();
                        }
                        else if (this.AddOrEditDialogTypeFromNodeText(node.Text) == ExportFormat.DWF_DWFX)
                        {
                            PlotterAndExporterData.PlotterAndExporterDS.ExportDWFDWFxSettingRow exportDWFDWFxSettingRowWithID = this.CurrentPlotAndExportConfigRow.GetSingleExportDWFDWFxSettingRowWithID(guid2);
                            PlotterAndExporterData.PlotterAndExporterDS.ExportDWFDWFxSettingRow row12 = this.CurrentPlotAndExportConfigRow.GetSingleExportDWFDWFxSettingRowWithID(tag);
                            object[] objArray6 = exportDWFDWFxSettingRowWithID.ItemArray.Clone() as object[];
                            objArray6[0] = row12.ItemArray[0];
                            row12.ItemArray = objArray6;
                            row12.AcceptChanges();
                        }
                        else if (this.AddOrEditDialogTypeFromNodeText(node.Text) == ExportFormat.IFC)
                        {
                            PlotterAndExporterData.PlotterAndExporterDS.ExportIFCSettingRow exportIFCSettingRowWithID = this.CurrentPlotAndExportConfigRow.GetSingleExportIFCSettingRowWithID(guid2);
                            PlotterAndExporterData.PlotterAndExporterDS.ExportIFCSettingRow row14 = this.CurrentPlotAndExportConfigRow.GetSingleExportIFCSettingRowWithID(tag);
                            object[] objArray7 = exportIFCSettingRowWithID.ItemArray.Clone() as object[];
                            objArray7[0] = row14.ItemArray[0];
                            row14.ItemArray = objArray7;
                            row14.AcceptChanges();
                        }
                        else if (this.AddOrEditDialogTypeFromNodeText(node.Text) == ExportFormat.FBX)
                        {
                            PlotterAndExporterData.PlotterAndExporterDS.ExportFBXSettingRow exportFBXSettingRowWithID = this.CurrentPlotAndExportConfigRow.GetSingleExportFBXSettingRowWithID(guid2);
                            PlotterAndExporterData.PlotterAndExporterDS.ExportFBXSettingRow row16 = this.CurrentPlotAndExportConfigRow.GetSingleExportFBXSettingRowWithID(tag);
                            object[] objArray8 = exportFBXSettingRowWithID.ItemArray.Clone() as object[];
                            objArray8[0] = row16.ItemArray[0];
                            row16.ItemArray = objArray8;
                            row16.AcceptChanges();
                        }
                        else if (this.AddOrEditDialogTypeFromNodeText(node.Text) == ExportFormat.NAVISWORKS)
                        {
                            PlotterAndExporterData.PlotterAndExporterDS.ExportNavisworksSettingRow exportNavisworksSettingRowWithID = this.CurrentPlotAndExportConfigRow.GetSingleExportNavisworksSettingRowWithID(guid2);
                            PlotterAndExporterData.PlotterAndExporterDS.ExportNavisworksSettingRow row18 = this.CurrentPlotAndExportConfigRow.GetSingleExportNavisworksSettingRowWithID(tag);
                            object[] objArray9 = exportNavisworksSettingRowWithID.ItemArray.Clone() as object[];
                            objArray9[0] = row18.ItemArray[0];
                            row18.ItemArray = objArray9;
                            row18.AcceptChanges();
                        }
                        else if (this.AddOrEditDialogTypeFromNodeText(node.Text) == ExportFormat.MODEL_COMPARE)
                        {
                            // Same copy for the model compare settings row.
                            PlotterAndExporterData.PlotterAndExporterDS.ExportModelCompareSettingRow exportModelCompareSettingRowWithID = this.CurrentPlotAndExportConfigRow.GetSingleExportModelCompareSettingRowWithID(guid2);
                            PlotterAndExporterData.PlotterAndExporterDS.ExportModelCompareSettingRow row20 = this.CurrentPlotAndExportConfigRow.GetSingleExportModelCompareSettingRowWithID(tag);
                            object[] objArray10 = exportModelCompareSettingRowWithID.ItemArray.Clone() as object[];
                            objArray10[0] = row20.ItemArray[0];
                            row20.ItemArray = objArray10;
                            row20.AcceptChanges();
                        }
                        // After the settings row is copied, the plot menu settings of the original
                        // node are carried over to the new node for this format.
                        this.CopyPlotMenuSettings(this.CurrentPlotAndExportConfigRow, originalNode, node, format);
                    }
                }
            }
            // In the MODEL_COMPARE copy path, the new node is not set to checked, and
            // CopyPlotMenuSettings is not called. Only the model compare settings row is copied.
            if (ExportFormat.MODEL_COMPARE == format)
            {
                Guid guid3 = Guid.NewGuid();
                string text2 = ExportFormatUtils.GetDisplayName(format);
                UltraTreeNode node2 = new UltraTreeNode(this.auOldServerLastSelectedNodeIndex.ToString(), index.ToString() + "-" + text2);
                node2.Tag = guid3;
                node2.Override.ItemHeight = 30;
                node2.Override.SelectionType = SelectType.Single;
                // The same counter check as above applies, so nothing is copied when rows already
                // exist for this counter value.
                if (this.GetPlotAndExportConfigRowCountFor(this.auOldServerLastSelectedNodeIndex) == 0)
                {
                    this.SimpleTree.Nodes.Add(node2);
                    this.auOldServerLastSelectedNodeIndex++;
                    this.CurrentPlotAndExportConfigRow = this.ResetCurrentPlotAndExportConfigRow(format, guid3);
                    // The source Guid is read only after the node has been added, so an invalid
                    // Tag throws once the node and the reset config row are already in place.
                    Guid guid4 = (Guid) originalNode.Tag;
                    if (this.AddOrEditDialogTypeFromNodeText(node2.Text) == ExportFormat.MODEL_COMPARE)
                    {
                        // The source row is looked up by the original Guid, and the target row by
                        // the newly generated one.
                        PlotterAndExporterData.PlotterAndExporterDS.ExportModelCompareSettingRow row21 = this.CurrentPlotAndExportConfigRow.GetSingleExportModelCompareSettingRowWithID(guid4);
                        PlotterAndExporterData.PlotterAndExporterDS.ExportModelCompareSettingRow row22 = this.CurrentPlotAndExportConfigRow.GetSingleExportModelCompareSettingRowWithID(guid3);
                        object[] objArray11 = row21.ItemArray.Clone() as object[];
                        // As in the loop, column 0 keeps the new row's own value while every other
                        // column takes the source row's value.
                        objArray11[0] = row22.ItemArray[0];
                        row22.ItemArray = objArray11;
                        // Commits the copied values so the new row is not left in a modified
                        // state.
                        row22.AcceptChanges();
                    }
                }
            }
        }
    }
}
