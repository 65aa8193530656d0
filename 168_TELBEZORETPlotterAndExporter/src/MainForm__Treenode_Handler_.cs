/*
 * Handles context-menu commands for the print-set tree and the Revit project tree on the main
 * form. Four handlers follow one pattern. They gather candidate nodes and list each under a unique
 * name in a frmAddToMultipleFormats dialog, keeping a map from name to node. A repeated name stops
 * them with an error. After a dialog that was not cancelled, they pass the nodes behind checked
 * entries, plus the dialog's own selected nodes, to AM_02_09. The other handlers change selection
 * or check state on a whole tree, on the current selection or under revitProjectSelectedNode, or
 * confirm and then create print sets from checked nodes. Every handler that has a try block
 * reports exceptions through Common.HandleUnanticipatedException with a title string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.Client.Shared;
using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.FileOpener;
using System.Drawing.Printing;
using TELBEZO.Util.LoggingTools;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Analytics.Shared;
using Infragistics.Win.UltraWinTree;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.RET.PlotterAndExporter
{
    partial class MainForm : Form
    {
        /// <summary>
        /// Lists every descendant of RootProjectNode whose Tag is a WildcardSearch, keyed by its
        /// Description. Nodes with any other Tag are skipped and never reach the dialog. The name
        /// is the only link from a list box entry back to its node, so the first repeated
        /// Description aborts before the dialog opens and nothing is passed on. Example: two
        /// descendants both described "Set A" give one list entry, and then the error.
        /// </summary>
        private void RootProjectNode_AddToCheckedPrintSetsMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is built from the root nodes of printSetTree; its list box is filled
                // below, before it is shown.
                frmAddToMultipleFormats form2Send = new frmAddToMultipleFormats(this.printSetTree.Nodes);

                var printSetNodes = UltraTreeUtils.GetAllDescendantNodes(this.RootProjectNode);

                Dictionary<string, UltraTreeNode> formListItemToNodes = new Dictionary<string, UltraTreeNode>();

                foreach (var ultraTreeNode in printSetNodes)
                {
                    var printSetObject = ultraTreeNode.Tag as WildcardSearch;
                    if (printSetObject!=null)
                    {
                        string printSetName = printSetObject.Description;

                        // The dictionary uses its default comparer, so the match is exact and
                        // case-sensitive: "Set A" and "set a" count as different names. A null
                        // Description makes this lookup throw, and the catch below handles it.
                        if (!formListItemToNodes.Keys.Contains(printSetName))
                        {
                            form2Send.lstbxItemsToBeChanged.Items.Add(printSetName);
                            formListItemToNodes.Add(printSetName, ultraTreeNode);
                        }
                        else
                        {
                            var msg = string.Format(CommonStrings.SameIdInMultipleExport,printSetName);
                            MessageBox.Show(this, msg,
                                CommonStrings.Error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Returning here skips the dialog entirely, and the entries already
                            // added to the list box go unused.
                            return;
                        }
                    }
                }

                //show dialog
                form2Send.SetParent(this, null);
                // Only Cancel aborts. Any other result goes on, even with no entries checked, in
                // which case an empty list is passed on.
                if (form2Send.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                List<UltraTreeNode> lstSelectedNodeToBeRemoved = new List<UltraTreeNode>();
                // Only entries checked in the dialog are sent on.
                foreach (var selectedItem in form2Send.lstbxItemsToBeChanged.CheckedItems)
                {
                    // Each item is the same string that was added to both the list box and the
                    // dictionary, so the indexer always finds its node.
                    lstSelectedNodeToBeRemoved.Add(formListItemToNodes[selectedItem as string]);
                }

                List<UltraTreeNode> selectedNodes = form2Send.GetSelectedNodes();

                // All four dialog-based handlers make this same call with true as the third
                // argument. The first list holds the nodes behind checked entries, the second the
                // dialog's own selection.
                AM_02_09(lstSelectedNodeToBeRemoved, selectedNodes, true);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex,CommonStrings.AddtoMultipleCheckedPrintSetsTitle,this);
            }
        }

        /// <summary>
        /// Same flow as the handler above, but only the direct children of RootProjectNode are
        /// listed, not deeper descendants. A duplicate Description among them aborts the same way,
        /// before the dialog opens.
        /// </summary>
        private void RootProjectNode_UnAddFromMultipleCheckedPrintSetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                frmAddToMultipleFormats form2Send = new frmAddToMultipleFormats(this.printSetTree.Nodes);

                var checkedPrintSetNodes = UltraTreeUtils.GetChildNodes(this.RootProjectNode);

                Dictionary<string, UltraTreeNode> printSetListTextToNodes = new Dictionary<string, UltraTreeNode>();
                foreach (var ultraTreeNode in checkedPrintSetNodes)
                {
                    var printSetObject = ultraTreeNode.Tag as WildcardSearch;
                    if (printSetObject!=null)
                    {
                        string printSetName = printSetObject.Description;

                        if (!printSetListTextToNodes.Keys.Contains(printSetName))
                        {
                            form2Send.lstbxItemsToBeChanged.Items.Add(printSetName);
                            printSetListTextToNodes.Add(printSetName, ultraTreeNode);
                        }
                        else
                        {
                            var msg = string.Format(CommonStrings.SameIdInMultipleExport,printSetName);
                            MessageBox.Show(this, msg,
                              CommonStrings.Error,
                              MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;

                        }
                    }
                }

                //show dialog
                form2Send.SetParent(this, null);
                // Cancel ends the handler without touching either tree.
                if (form2Send.ShowDialog(this) == DialogResult.Cancel)
                    return;

                List<UltraTreeNode> lstSelectedNodeToBeRemoved = new List<UltraTreeNode>();
                foreach (var selectedItem in form2Send.lstbxItemsToBeChanged.CheckedItems)
                {
                    lstSelectedNodeToBeRemoved.Add(printSetListTextToNodes[selectedItem as string]);
                }

                List<UltraTreeNode> selectedNodes = form2Send.GetSelectedNodes();

                AM_02_09(lstSelectedNodeToBeRemoved, selectedNodes, true);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex,CommonStrings.AddtoMultipleCheckedPrintSetsTitle,this);
            }
        }

        /// <summary>
        /// Chooses its candidates from the selection state. When RootProjectNode itself is
        /// selected, all checked nodes of revitProjectTree are used; otherwise RootProjectNode
        /// alone is the only candidate. A candidate still needs a WildcardSearch Tag to be listed,
        /// so if RootProjectNode lacks one, the dialog opens with an empty list.
        /// </summary>
        private void RootProjectNode_UnAddFromMultipleFormatsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                frmAddToMultipleFormats form2Send = new frmAddToMultipleFormats(this.printSetTree.Nodes);

                var targetNodes = new List<UltraTreeNode>();

                if (this.RootProjectNode.Selected)
                {
                    // This replaces the empty list created above, so that list is only used by the
                    // else branch.
                    targetNodes = UltraTreeUtils.GetCheckedNodes(this.revitProjectTree,true);
                }
                else
                {
                    targetNodes.Add(RootProjectNode);
                }

                Dictionary<string, UltraTreeNode> formListItemToNodes = new Dictionary<string, UltraTreeNode>();
                foreach (var ultraTreeNode in targetNodes)
                {
                    var printSetObject = ultraTreeNode.Tag as WildcardSearch;
                    if (printSetObject!=null)
                    {
                        string printSetName = printSetObject.Description;
                        if (!formListItemToNodes.Keys.Contains(printSetName))
                        {
                            form2Send.lstbxItemsToBeChanged.Items.Add(printSetName);
                            formListItemToNodes.Add(printSetName,
                              ultraTreeNode);
                        }
                        else
                        {
                            var msg = string.Format(CommonStrings.SameIdInMultipleExport, printSetName);
                            MessageBox.Show(this, msg,
                              CommonStrings.Error,
                              MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                //show dialog
                form2Send.SetParent(this, null);
                // As in the other dialog handlers, any result but Cancel goes on to collect the
                // checked entries.
                if (form2Send.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                List<UltraTreeNode> lstSelectedNodeToBeRemoved = new List<UltraTreeNode>();
                foreach (var selectedItem in form2Send.lstbxItemsToBeChanged.CheckedItems)
                {
                    lstSelectedNodeToBeRemoved.Add(formListItemToNodes[selectedItem as string]);
                }

                List<UltraTreeNode> selectedNodes = form2Send.GetSelectedNodes();

                AM_02_09(lstSelectedNodeToBeRemoved, selectedNodes, true);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, CommonStrings.AddtoMultipleCheckedPrintSetsTitle, this);
            }
        }

        /// <summary>
        /// Adds every node that GetAllNodes returns to the selection of printSetTree. This changes
        /// selection only, not check state.
        /// </summary>
        private void selectAllSheetsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                this.printSetTree.SelectedNodes.AddRange
                  (UltraTreeUtils.GetAllNodes(this.printSetTree, true), true);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "selectAllSheetsToolStripMenuItem1_Click",this);
            }
        }

        /// <summary>
        /// Clearing the selection leaves every node's check state as it was.
        /// </summary>
        private void unselectAllSheetsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                this.printSetTree.SelectedNodes.Clear();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "unselectAllSheetsToolStripMenuItem1_Click",this);
            }
        }

        /// <summary>
        /// Sets check state, not selection, on every node GetAllNodes returns. handleCheckEvents is
        /// not cleared here, unlike in checkChildrenToolStripMenuItem_Click.
        /// </summary>
        private void selectAllFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (var descendant in UltraTreeUtils.GetAllNodes(this.printSetTree,
                  true))
                {
                    descendant.CheckedState = CheckState.Checked;
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "selectAllFilesToolStripMenuItem_Click", this);
            }
        }

        /// <summary>
        /// Mirror of the method above: unchecks every node GetAllNodes returns, without touching
        /// selection.
        /// </summary>
        private void unselectAllFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (var descendant in UltraTreeUtils.GetAllNodes(this.printSetTree,
                  true))
                {
                    descendant.CheckedState = CheckState.Unchecked;
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "unselectAllFilesToolStripMenuItem_Click", this);
            }
        }

        /// <summary>
        /// Works on printSetTree. Every currently selected node is checked and unselected nodes
        /// keep their state, so with no selection nothing changes.
        /// </summary>
        private void RootProjectNode_SelectAllFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var tempNodes = this.printSetTree.SelectedNodes;
                foreach (var selectedNode in tempNodes)
                {
                    selectedNode.CheckedState = CheckState.Checked;
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "RootProjectNode_SelectAllFileToolStripMenuItem_Click", this);
            }
        }

        /// <summary>
        /// Mirror of the method above: unchecks only the currently selected nodes of printSetTree.
        /// </summary>
        private void RootProjectNode_UnselectAllFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var tempNodes = this.printSetTree.SelectedNodes;
                foreach (var selectedNode in tempNodes)
                {
                    selectedNode.CheckedState = CheckState.Unchecked;
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "RootProjectNode_UnselectAllFilesToolStripMenuItem_Click", this);
            }
        }

        /// <summary>
        /// This asks for confirmation first; only an explicit No cancels. It then creates print
        /// sets from the checked nodes of printSetTree.
        /// </summary>
        private void createCheckedPrintSetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var msg = CommonStrings.CreatePrintSetsMessage;
                var diaResult = MessageBox.Show(this, msg,
                  CommonStrings.CreatePrintSetConfirmation,
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (diaResult == DialogResult.No)
                    return;

                // Only checked nodes are passed, so print sets are created for checked files only.
                List<UltraTreeNode> checkedFiles = UltraTreeUtils.GetCheckedNodes(this.printSetTree, true);
                // Any dialog result other than No reaches this call, and the list is empty when
                // nothing is checked.
                this.CreatePrintSetsForPDFFormat(checkedFiles);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "RootProjectNode_createCheckedPrintSetsToolStripMenuItem_Click", this);
            }
        }

        /// <summary>
        /// Uses the same confirmation and the same checked-node list as
        /// createCheckedPrintSetsToolStripMenuItem_Click, so both commands act identically. The
        /// tree's selection is not consulted.
        /// </summary>
        private void createSelectedPrintSetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var msg = CommonStrings.CreatePrintSetsMessage;
                var diaResult = MessageBox.Show(this, msg,
                  CommonStrings.CreatePrintSetConfirmation,
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (diaResult == DialogResult.No) return;

                //get all checked files

                List<UltraTreeNode> checkedFiles = UltraTreeUtils.GetCheckedNodes(this.printSetTree, true);
                this.CreatePrintSetsForPDFFormat(checkedFiles);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "createSelectedPrintSetsToolStripMenuItem_Click",this);
            }
        }

        /// <summary>
        /// Unlike the print-set handlers, the candidates are all checked nodes of printSetTree,
        /// keyed by their display Text with no Tag check, so every checked node is listed. The
        /// label and title are set before the dialog is shown. Two checked nodes that both show
        /// "Plan.rvt" abort with SameFileInMultipleExport before the dialog opens.
        /// </summary>
        private void RootProjectNode_AddToMultipleFormatsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                frmAddToMultipleFormats form2Send = new frmAddToMultipleFormats(this.printSetTree.Nodes);
                form2Send.lblItemsToBeChanged.Text = CommonStrings.FilesLabel;
                form2Send.Text = CommonStrings.AddToMultipleFormatsTitle;

                var targetNodes = UltraTreeUtils.GetCheckedNodes(this.printSetTree, true);

                Dictionary<string, UltraTreeNode> formListItemToNodes = new Dictionary<string, UltraTreeNode>();

                foreach (var ultraTreeNode in targetNodes)
                {
                    if (!formListItemToNodes.Keys.Contains(ultraTreeNode.Text))
                    {
                        formListItemToNodes.Add(ultraTreeNode.Text, ultraTreeNode);
                        form2Send.lstbxItemsToBeChanged.Items.Add(ultraTreeNode.Text);
                    }
                    else
                    {
                        var msg = string.Format(CommonStrings.SameFileInMultipleExport, ultraTreeNode.Text);
                        MessageBox.Show(this, msg,
                            CommonStrings.Error,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                //show dialog
                form2Send.SetParent(this, null);
                // Only Cancel aborts; an OK with nothing checked passes an empty first list.
                if (form2Send.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                List<UltraTreeNode> lstSelectedNodeToBeRemoved = new List<UltraTreeNode>();
                foreach (var selectedItem in form2Send.lstbxItemsToBeChanged.CheckedItems)
                {
                    lstSelectedNodeToBeRemoved.Add(formListItemToNodes[selectedItem as string]);
                }

                List<UltraTreeNode> selectedNodes = form2Send.GetSelectedNodes();

                AM_02_09(lstSelectedNodeToBeRemoved, selectedNodes, true);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "RootProjectNode_AddToMultipleFormatsToolStripMenuItem_Click", this);
            }
        }

        private void selectAllWorksheetOfCheckedFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards with the form as sender and null event args. Unlike most handlers here, no
            // try block wraps the call.
            SelectAllWorksheetOfCheckedFiles(this, null);
        }

        private void unselectAllWorksheetOfCheckedFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards the same way as the select variant above, also without a try block.
            UnselectAllWorksheetOfCheckedFiles(this, null);
        }

        private void selectCheckedWorkSheetInConectedFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes revitProjectSelectedNode as the sender argument instead of the menu item.
                SelectCheckedWorkSheetInConnectedFile(this.revitProjectSelectedNode, null);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "selectCheckedWorkSheetInConectedFileToolStripMenuItem_Click", this);
            }
        }

        /// <summary>
        /// Runs on MouseDown rather than Click. With no selected project node it does nothing;
        /// otherwise it selects every node GetAllDescendantNodes returns for that node.
        /// </summary>
        private void selectAllWorksheetOfCheckedFilesToolStripMenuItem_MouseDown(object sender, EventArgs e)
        {
            try
            {
                if (this.revitProjectSelectedNode != null)
                {
                    List<UltraTreeNode> descendants = UltraTreeUtils.GetAllDescendantNodes
                      (this.revitProjectSelectedNode);
                    foreach (var descendant in descendants)
                    {
                        descendant.Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "selectAllWorksheetOfCheckedFilesToolStripMenuItem_MouseDown",this);
            }
        }

        /// <summary>
        /// Same MouseDown flow as the method above, clearing Selected on each descendant instead; a
        /// null selected node means no change.
        /// </summary>
        private void unselectAllWorksheetOfCheckedFilesToolStripMenuItem_MouseDown(object sender, EventArgs e)
        {
            try
            {
                if (this.revitProjectSelectedNode != null)
                {
                    List<UltraTreeNode> descendants = UltraTreeUtils.GetAllDescendantNodes
                      (this.revitProjectSelectedNode);
                    foreach (var descendant in descendants)
                    {
                        descendant.Selected = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "unselectAllWorksheetOfCheckedFilesToolStripMenuItem_MouseDown",this);
            }
        }

        /// <summary>
        /// Checks every node under the selected project node without clearing handleCheckEvents, so
        /// the flag stays true for each change, unlike in checkChildrenToolStripMenuItem_Click.
        /// </summary>
        private void checkAllWorksheetOfCheckedFilesToolStripMenuItem_MouseDown(object sender, EventArgs e)
        {
            try
            {
                if (this.revitProjectSelectedNode != null)
                {
                    List<UltraTreeNode> descendants = UltraTreeUtils.GetAllDescendantNodes
                      (this.revitProjectSelectedNode);
                    foreach (var descendant in descendants)
                    {
                        descendant.CheckedState = CheckState.Checked;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "checkAllWorksheetOfCheckedFilesToolStripMenuItem_MouseDown", this);
            }
        }

        /// <summary>
        /// Unchecks the same descendant set as the method above, also with handleCheckEvents left
        /// as it is.
        /// </summary>
        private void uncheckAllWorksheetOfCheckedFilesToolStripMenuItem_MouseDown(object sender, EventArgs e)
        {
            try
            {
                if (this.revitProjectSelectedNode != null)
                {
                    List<UltraTreeNode> descendants = UltraTreeUtils.GetAllDescendantNodes
                      (this.revitProjectSelectedNode);
                    foreach (var descendant in descendants)
                    {
                        descendant.CheckedState = CheckState.Unchecked;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "uncheckAllWorksheetOfCheckedFilesToolStripMenuItem_MouseDown", this);
            }
        }

        /// <summary>
        /// Checks only the direct children of revitProjectSelectedNode; grandchildren are not
        /// touched by this loop. handleCheckEvents is cleared first so code that tests the flag can
        /// skip these changes. The finally block sets it to true on every path, including a null
        /// node or an exception, so it ends true even if it was false before.
        /// </summary>
        private void checkChildrenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.revitProjectSelectedNode != null)
                {
                    this.handleCheckEvents = false;
                    foreach (var item in UltraTreeUtils.GetChildNodes(this.revitProjectSelectedNode))
                        item.CheckedState = CheckState.Checked;
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "RootProjectNode_SelectAllFileToolStripMenuItem_Click", this);
            }
            finally
            {
                this.handleCheckEvents = true;
            }
        }

        /// <summary>
        /// Mirror of checkChildrenToolStripMenuItem_Click: it unchecks the direct children under
        /// the same flag handling, and the flag again ends true.
        /// </summary>
        private void uncheckChildrenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.revitProjectSelectedNode != null)
                {
                    this.handleCheckEvents = false;
                    foreach (var item in UltraTreeUtils.GetChildNodes(this.revitProjectSelectedNode))
                        item.CheckedState = CheckState.Unchecked;
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "RootProjectNode_UnselectAllFilesToolStripMenuItem_Click", this);
            }
            finally
            {
                this.handleCheckEvents = true;
            }
        }
    }
}
