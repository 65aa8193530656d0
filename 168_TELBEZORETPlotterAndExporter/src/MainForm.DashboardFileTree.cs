/*
 * Event handlers for the form's trees. Before an empty export format node is first checked, the
 * export tree gets default search child nodes. Selection and key handlers turn toolbar and menu
 * items on or off. A right-click on the populated-data tree picks one of three context menus and
 * sets what they show from counts of checked and unchecked nodes. A left press starts a drag of
 * nodes, and a dialog copies checked source format nodes into other format nodes. Handlers share
 * form state such as rightClickNode, checkingNodes, workingNodes and userPreferences, and each one
 * sends its exceptions to Common.HandleUnanticipatedException with its own message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardData;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.UserControls;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.ScheduledTaskTools;
using TELBEZO.RET.PlotterAndExporter.Properties;
using TELBEZO.RET.PlotterAndExporterData.Resources;
using TELBEZO.Revit.FileReader;
using TELBEZO.Util.LoggingTools;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace TELBEZO.RET.PlotterAndExporter {
    internal partial class MainForm : Form {

        #region Context Menu

        /// <summary>
        /// Runs before a node in the export tree changes its check state. It acts only when the
        /// node is a format node with no children and is still unchecked, so only on the first
        /// check of an empty format. Unless ExportSelectedViewsOnly is set, it adds two children,
        /// each tagged with a WildcardSearch: one for views and one for sheets. For example,
        /// checking an empty JPEG node adds a views node limited to 3D views and a sheets node
        /// limited to drawing sheets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TreeViewExportBeforeCheck(object sender, BeforeCheckEventArgs e) {
            try {
                // The Nodes.Count == 0 test keeps the children from being added twice: once they
                // exist, later checks of the same node skip this block.
                if (IsFormatNode(e.TreeNode) && e.TreeNode.Nodes.Count == 0 && e.TreeNode.CheckedState == CheckState.Unchecked) {
                    ExportFormat exportFormat = GetExportFormat(e.TreeNode.Text);
                    // DGN and DWG formats never get default child nodes; the return leaves the
                    // node empty.
                    if (exportFormat == ExportFormat.DGN || exportFormat == ExportFormat.DWG) {
                        return;
                    }
                    if (!ExportSelectedViewsOnly) {
                        UltraTreeNode viewSheetNode = new UltraTreeNode();
                        WildcardSearch viewSheetNodeSearch = new WildcardSearch();
                        viewSheetNodeSearch.SearchText = "';*'";
                        viewSheetNodeSearch.SearchForSheets = false;
                        viewSheetNodeSearch.CaseSensitiveSearch = false;
                        // Discipline and view type start as null; only the JPEG branch below gives
                        // the views search a view type.
                        viewSheetNodeSearch.ViewDiscipline = null;
                        viewSheetNodeSearch.ViewType = null;
                        // JPEG restricts the views search to 3D views and gets no description,
                        // while every other format keeps no view type and gets the AllViewsOnly
                        // description.
                        if (exportFormat == ExportFormat.JPEG) {
                            viewSheetNodeSearch.ViewType = (int) Autodesk.Revit.DB.ViewType.ThreeD;
                        }
                        else {
                            viewSheetNodeSearch.Description = ExportStrings.AllViewsOnly;
                        }
                        viewSheetNode.Tag = viewSheetNodeSearch;

                        UltraTreeNode sheetNode = new UltraTreeNode();
                        WildcardSearch sheetNodeSearch = new WildcardSearch();
                        sheetNodeSearch.SearchText = "';*'";
                        // The sheets search differs from the views search: SearchForSheets is true
                        // and the view type is fixed to DrawingSheet.
                        sheetNodeSearch.SearchForSheets = true;
                        sheetNodeSearch.CaseSensitiveSearch = false;
                        sheetNodeSearch.ViewDiscipline = null;
                        sheetNodeSearch.ViewType = (int) Autodesk.Revit.DB.ViewType.DrawingSheet;
                        sheetNodeSearch.Description = ExportStrings.SheetsOnly;
                        sheetNode.Tag = sheetNodeSearch;

                        // The views node is added before the sheets node, so it comes first in the
                        // list passed to AddChildNodes.
                        List<UltraTreeNode> lstToAdd = new List<UltraTreeNode>();
                        lstToAdd.Add(viewSheetNode);
                        lstToAdd.Add(sheetNode);

                        if (e.TreeNode != null) {
                            AddChildNodes(lstToAdd, e.TreeNode, false);
                        }
                    }
                }
            }
            catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, Resource.Strings.ErrAddChildNodesBeforeCheck, this);
            }
        }

        /// <summary>
        /// Sets checkingNodes only while the action runs. There is no try/finally, so an exception
        /// from the action leaves checkingNodes true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckNode(Action onCheckNode) {
            checkingNodes = true;
            onCheckNode();
            checkingNodes = false;
        }

        /// <summary>
        /// Sets the parent's check state from its children, one level only. The parent takes the
        /// node's state if every child matches it, and Indeterminate otherwise. For example, with
        /// three children, two Checked and one Unchecked, the parent becomes Indeterminate. The
        /// node must have a parent, because parent.Nodes is read directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetParentCheckedState(UltraTreeNode node) {
            UltraTreeNode parent = node.Parent;
            bool allMatch = true;
            // The loop also visits the node itself, which always matches, so only its siblings can
            // clear allMatch.
            foreach (UltraTreeNode child in parent.Nodes) {
                if (child.CheckedState != node.CheckedState) {
                    allMatch = false;
                    break;
                }
            }

            if (allMatch) {
                parent.CheckedState = node.CheckedState;
            }
            else {
                parent.CheckedState = CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Pushes the node's check state down to every descendant, depth first, by recursion. For
        /// example, unchecking a format node also unchecks its search children and any nodes below
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateChildNodes(UltraTreeNode node) {
            foreach (UltraTreeNode childNode in node.Nodes) {
                childNode.CheckedState = node.CheckedState;
                UpdateChildNodes(childNode);
            }
        }

        #endregion
        #region Export Event handlers

        /// <summary>
        /// Top-level nodes in the export tree are deselected at once, so only nodes below a root
        /// stay selected. When anything remains selected, the remove and edit controls are enabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TreeViewExportSelect(object sender, SelectEventArgs e) {
            try {
                foreach (UltraTreeNode node in e.NewSelections) {
                    if (node.Parent == null) {
                        node.Selected = false;
                    }
                }
                // This branch only enables controls; nothing here disables them when the selection
                // is empty.
                if (ultraTreeExport.SelectedNodes.Count != 0) {
                    RemoveFormatToolStrip.Enabled = true;
                    editExportOptionsToolStrip.Enabled = true;
                    editNamingOptionsToolStrip.Enabled = true;
                    btnEditOpt.Enabled = true;
                    btnEditNamingOpt.Enabled = true;
                    btnRemoveFormat.Enabled = true;
                    mnuRemoveFormat.Enabled = true;
                }
            }
            catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, Resource.Strings.ErrTreeViewSelect, this);
            }
        }

        /// <summary>
        /// KeyData is compared exactly, so Ctrl+A runs select-all and plain Delete runs
        /// remove-format. Combinations with extra modifiers, such as Ctrl+Shift+A, match neither.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormMainKeyDown1(object sender, KeyEventArgs e) {
            try {
                if (e.KeyData == (Keys.A | Keys.Control)) {
                    selectAllNodesToolStrip_Click(this, null);
                }
                else if (e.KeyData == Keys.Delete) {
                    mnuRemoveFormat_Click(this, null);
                }
            }
            catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, Resource.Strings.ErrFormMainKeyDown, this);
            }
        }

        /// <summary>
        /// Nodes for which ViewNodeHasCategoryParent(node, false) is true are not kept as selected;
        /// they are expanded instead. In transposed dashboard mode, Copy is enabled only for
        /// exactly one selected node and Delete for one or more. Outside that mode these buttons
        /// are left as they were.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TreeViewSelect(object sender, SelectEventArgs e) {
            try {
                foreach (UltraTreeNode node in e.NewSelections) {
                    if (ViewNodeHasCategoryParent(node, false)) {
                        node.Selected = false;
                        node.Expanded = true;
                    }
                }
                if (userPreferences.TransposeDashboard) {
                    if (ultraTreePopulatedData.SelectedNodes.Count == 1) {
                        toolStripMenuItemCopy.Enabled = true;
                        btnCopy.Enabled = true;
                    }
                    else {
                        toolStripMenuItemCopy.Enabled = false;
                        btnCopy.Enabled = false;
                    }
                    if (ultraTreePopulatedData.SelectedNodes.Count > 0) {
                        btnDelete.Enabled = true;
                    }
                    else {
                        btnDelete.Enabled = false;
                    }
                }
            }
            catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, Resource.Strings.ErrTreeView1Select, this);
            }
        }

        /// <summary>
        /// A press on a leaf that has a parent and is tagged with a WildcardSearch selects that
        /// node and opens the wildcard handler for it. The mouse button is not checked, so any
        /// button triggers this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UltraTreePopulatedDataMouseDown(object sender, MouseEventArgs e) {
            try {
                UltraTreeNode node = ultraTreePopulatedData.GetNodeFromPoint(new Point(e.X, e.Y));
                if (node != null && node.Nodes.Count == 0 && node.Parent != null && node.Tag is WildcardSearch) {
                    node.Selected = true;
                    addWildcardsToolStripMenuItem_Click(this, null);
                }
            }
            catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, Resource.Strings.ErrTreeView1MouseDownAtAddWildcardsMenu, this);
            }
        }

        /// <summary>
        /// On a right-click, the node under the pointer is stored in rightClickNode for the menu
        /// handlers, and a context menu is chosen by where the click landed. Empty space gives
        /// cmsFileListView with counts over the whole tree. A root node, or a child of
        /// workingNodes, gives cmsFileSetView with counts within that node. Any other node gives
        /// cmsFileView.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TreeView1MouseDown(object sender, MouseEventArgs e) {
            try {
                if (e.Button == MouseButtons.Right) {
                    rightClickNode = ultraTreePopulatedData.GetNodeFromPoint(new Point(e.X, e.Y));
                    if (rightClickNode == null) {
                        ultraTreePopulatedData.ContextMenuStrip = cmsFileListView;
                        List<UltraTreeNode> checkedNodes = UltraTreeUtils.GetCheckedNodes(ultraTreePopulatedData, true);
                        List<UltraTreeNode> uncheckedNodes = UltraTreeUtils.GetUncheckedNodes(ultraTreePopulatedData, true);
                        // The uncheck-all item is hidden when the checked and unchecked counts are
                        // equal. For example, 4 checked and 4 unchecked hides it, while 4 checked
                        // and 2 unchecked shows it.
                        if (uncheckedNodes.Count == checkedNodes.Count) {
                            uncheckAllToolStripMenuItem.Visible = false;
                        }
                        else {
                            uncheckAllToolStripMenuItem.Visible = true;
                        }
                        // Select-all and its separator are shown only while at least one node is
                        // unchecked.
                        if (uncheckedNodes.Count > 0) {
                            selectAllToolStripMenuItem.Visible = true;
                            bothSetsOfNodesToolStripSeparator.Visible = true;
                        }
                        else {
                            selectAllToolStripMenuItem.Visible = false;
                            bothSetsOfNodesToolStripSeparator.Visible = false;
                        }
                        if (checkedNodes.Count > 0) {
                            uncheckedNodesToolStripSeparator.Visible = true;
                        }
                        else {
                            uncheckedNodesToolStripSeparator.Visible = false;
                        }
                    }
                    else if (rightClickNode.Parent == workingNodes || rightClickNode.Parent == null) {
                        ultraTreePopulatedData.ContextMenuStrip = cmsFileSetView;
                        List<UltraTreeNode> checkedNodes = UltraTreeUtils.GetCheckedNodes(rightClickNode);
                        List<UltraTreeNode> uncheckedNodes = UltraTreeUtils.GetUncheckedNodes(rightClickNode);
                        if (uncheckedNodes.Count == checkedNodes.Count) {
                            cmsCheckUncheckAllToolStripMenuItem.Visible = false;
                        }
                        else {
                            cmsCheckUncheckAllToolStripMenuItem.Visible = true;
                        }
                        if (uncheckedNodes.Count > 0) {
                            cmsFileSetCheckedToolStripMenuItem.Visible = true;
                            cmsSelectAllToolStripMenuItem.Visible = true;
                        }
                        else {
                            cmsFileSetCheckedToolStripMenuItem.Visible = false;
                            cmsSelectAllToolStripMenuItem.Visible = false;
                        }
                        if (checkedNodes.Count > 0) {
                            cmsFileSetUncheckedToolStripMenuItem.Visible = true;
                        }
                        else {
                            cmsFileSetUncheckedToolStripMenuItem.Visible = false;
                        }
                    }
                    else {
                        ultraTreePopulatedData.ContextMenuStrip = cmsFileView;
                        // The uncheck wording depends on whether the right-clicked node is part of
                        // the current selection.
                        if (rightClickNode.Selected) {
                            cmsUncheck.Text = Resource.Strings.UncheckSelected;
                        }
                        else {
                            cmsUncheck.Text = Resource.Strings.UncheckThis;
                        }

                        // With several nodes selected, the single-file items are hidden. With one
                        // or no node selected outside transposed mode, their visibility is left
                        // unchanged.
                        if (ultraTreePopulatedData.SelectedNodes.Count > 1) {
                            cmsCheckFile.Visible = false;
                            cmsUncheckFile.Visible = false;
                            plotThisFileScheduledToolStripMenuItem.Visible = false;
                        }
                        else if (userPreferences.TransposeDashboard) {
                            cmsCheckFile.Visible = true;
                            cmsUncheckFile.Visible = true;
                            plotThisFileScheduledToolStripMenuItem.Visible = true;
                        }
                    }
                }
            }
            catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, Resource.Strings.ErrTreeView1MouseDownForContextMenu, this);
            }
        }

        /// <summary>
        /// Ctrl+A selects all nodes. Delete acts only while btnDelete is enabled, and in transposed
        /// mode TreeViewSelect enables it only when something is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UltraTreePopulatedDataKeyDown(object sender, KeyEventArgs e) {
            try {
                if (e.KeyData == (Keys.A | Keys.Control)) {
                    toolStripMenuItemSelectAll_Click(this, null);
                }
                else if (e.KeyData == Keys.Delete && btnDelete.Enabled) {
                    btnDelete_Click(this, null);
                }
            }
            catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, Resource.Strings.ErrTreeView1KeyDown, this);
            }
        }

        /// <summary>
        /// A left press starts a drag unless it falls within 20 pixels of the right or bottom edge.
        /// With no selection, the checked nodes under the node hit by the pointer are dragged,
        /// provided ViewNodeHasCategoryParent(node, true) holds and at least one such node exists.
        /// Otherwise the selected nodes collection is dragged. The edge test and hit test use
        /// ultraTreePopulatedData, while the selection is read from the sender.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DragToSelectMouseDown(object sender, MouseEventArgs e) {
            try {
                UltraTree sourceNode = sender as UltraTree;
                if (e.Button == MouseButtons.Left) {
                    // For example, in a 300 by 200 client area a press at x = 285 is past 280, so
                    // no drag starts.
                    if (e.X < ultraTreePopulatedData.ClientRectangle.Width - 20 && // 20 pixel zone where the mouse must be in order to resize (by default)
                        e.Y < ultraTreePopulatedData.ClientRectangle.Height - 20) { // 20 pixel zone where the mouse must be in order to resize
                        if (sourceNode.SelectedNodes.Count == 0) {
                            UltraTreeNode node = ultraTreePopulatedData.GetNodeFromPoint(new Point(e.X, e.Y));
                            if (node != null && ViewNodeHasCategoryParent(node, true)) {
                                List<UltraTreeNode> nodes = UltraTreeUtils.GetCheckedNodes(node);
                                if (nodes.Count > 0) {
                                    sourceNode.DoDragDrop(nodes, DragDropEffects.All);
                                }
                            }
                        }
                        else {
                            //selected nodes will be dragged
                            sourceNode.DoDragDrop(sourceNode.SelectedNodes, DragDropEffects.All);
                        }
                    }
                }
            }
            catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, Resource.Strings.ErrTreeView1DragDropMouseDown, this);
            }
        }

        #endregion
        #region Context Menu

        /// <summary>
        /// Adds every checked node of ultraTreeSource to its selection; check states are not
        /// changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectAllToolStripMenuItemClick(object sender, EventArgs e) {
            try {
                ultraTreeSource.SelectedNodes.AddRange(UltraTreeUtils.GetCheckedNodes(ultraTreeSource, true), true);
            }
            catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, Resource.Strings.ErrTreeview1SelectAllClick, this);
            }
        }

        /// <summary>
        /// Only clears the selection of ultraTreeSource; despite the handler's wording, no check
        /// state is changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UncheckAllClick(object sender, EventArgs e) {
            try {
                ultraTreeSource.SelectedNodes.Clear();
            }
            catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, Resource.Strings.ErrTreeview1UnSelectAllClick, this);
            }
        }

        #endregion
        #region Format Event Handlers

        /// <summary>
        /// Builds a dialog listing the format of each checked source node and copies the chosen
        /// nodes into the format nodes checked in that dialog. The format name is the part of the
        /// node key after the first FORMAT_SEPARATOR. A second checked node with the same format
        /// shows an error and stops before the dialog opens, so each listed format maps to exactly
        /// one node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddFormatToMultipleFormatsToolStripMenuItemClick(object sender, EventArgs e) {
            try {
            	frmAddToMultipleFormats export = new frmAddToMultipleFormats(ultraTreeExport.Nodes);
				List<UltraTreeNode> checkedNodes = UltraTreeUtils.GetCheckedNodes(ultraTreeSource, true);
				Dictionary<string, UltraTreeNode> nodesToAdd = new Dictionary<string, UltraTreeNode>();
            	foreach (UltraTreeNode node in checkedNodes) {
            		string sFormat = node.Key;
            		// The key is trimmed only when the separator is found past index 0. A key with
            		// no separator, or one that starts with it, is used whole.
            		int nIndexFormatSeparator = sFormat.IndexOf(PlotterAndExporterConstants.FORMAT_SEPARATOR);
            		if (nIndexFormatSeparator > 0) {
            			sFormat = sFormat.Substring(nIndexFormatSeparator + 1);
            		}
            		// The item is added before the duplicate test; on a duplicate, the return
            		// drops the dialog unshown.
            		export.ultraListBox.Items.Add(sFormat);
            		if (!nodesToAdd.Keys.Contains(sFormat))
            			nodesToAdd.Add(sFormat, node);
            		else {
            			string sErrorMessage = String.Format(Resource.Strings.DuplicateExportFormat, sFormat);
            			MessageBox.Show(this, sErrorMessage, Resource.Strings.DuplicateExportFormatCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);            			
            			return;
            		}
            	}
            	// Every listed format starts out checked, so by default all of them are copied.
            	export.CheckItems_Click(this, null);
            	
				if (export.ShowDialog(this) == DialogResult.Cancel) {
					return;					
				}
				List<UltraTreeNode> exportNodesToCopy = new List<UltraTreeNode>();
				// Each checked item came from nodesToAdd, so the dictionary lookup finds its node.
				foreach (string sFormat in export.ultraListBox.CheckedItems) {
					exportNodesToCopy.Add(nodesToAdd[sFormat]);
				} 
				List<UltraTreeNode> formatNodesToUpdate = export.GetCheckedFormatNodes();
            	// The chosen source nodes are copied under the format nodes the user checked in
            	// the dialog.
            	CopyCheckedNodes(exportNodesToCopy, formatNodesToUpdate, true);
            }
            catch (Exception ex) {
                Common.HandleUnanticipatedException(ex, Resource.Strings.ErrAddFormatToMultipleFormatsToolStripMenuItemClick, this);
            }
        }

        #endregion
    }
}
