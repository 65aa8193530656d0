/*
 * Handles clicks on a tab built around the NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL tree, whose root
 * nodes act as groups holding child nodes, plus menu and button clicks for the
 * OJILPMAOIHJHJKGLNCHDKJKFPKOCMKJBMCHE and PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP trees. The four
 * move handlers copy the current selection, walk the root nodes in index order, and reorder only
 * the selected children inside their own group, so no node changes group. After moving, they
 * reselect the copied nodes and call UpdateSaveButtonState from a finally block. The remaining
 * handlers delegate to other MainForm methods. Every handler catches any exception and passes it,
 * with a bracketed label, to Common.HandleUnanticipatedException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using TELBEZO;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FileReader;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.PlotterAndExporterDataFactory;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.ScheduledTaskTools;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class MainForm : Form
    {


        #region Serialization Tab Events

        #region Buttons Clicked Events

        /// <summary>
        /// Asks LoadScheduleSelection to load. When its out flag reports that nothing was loaded,
        /// it tells the user with an information box rather than treating this as an error, and
        /// exceptions from the load go to the shared handler.
        /// </summary>
        private void LoadSelectionButton_Click(object sender, EventArgs e)
        {
            try
            {
                bool loaded; LoadScheduleSelection(out loaded); if (!loaded)
                {
                    MessageBox.Show(this,
                        "[Full path and name of revit .rvt file with schedules:]",
                        "[File not found]", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Load schedules]", this);
            }
        }

        /// <summary>
        /// Moves every selected child to the top of its own group, keeping the selected children in
        /// their existing relative order. Example: with children A, B, C, D and with C and D
        /// selected, C is placed at index 0 and D at index 1, giving C, D, A, B.
        /// </summary>
        private void MoveToTopButton_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected it returns at once, and the finally block still refreshes
                // the save button state.
                if (NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.SelectedNodes.Count == 0) { return; }

                // Copies the selection into a plain list first, so the set of nodes to move is
                // fixed before any Reposition call and can be reselected when the moves are done.
                List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
                foreach (UltraTreeNode selectedNode in NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.SelectedNodes)
                {
                    selectedNodes.Add(selectedNode);
                }

                // Keys the root nodes by Index so the groups are processed top to bottom. Indexes
                // within one Nodes collection are distinct, so Add never meets a duplicate key.
                SortedList<int, UltraTreeNode> groupsByIndex = new SortedList<int, UltraTreeNode>();
                foreach (UltraTreeNode groupNode in NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.Nodes)
                {
                    groupsByIndex.Add(groupNode.Index, groupNode);
                }
                List<UltraTreeNode> groups = groupsByIndex.Values.ToList();

                int position = -1;
                foreach (UltraTreeNode groupNode in groups)
                {
                    // Collecting the selected children keyed by Index puts them in display order,
                    // which lets the loop below keep their relative order.
                    SortedList<int, UltraTreeNode> nodesToMove = new SortedList<int, UltraTreeNode>();
                    // Resets the target slot for each group, so every group's selected block
                    // starts again at index 0.
                    position = -1;

                    // get the nodes that need to move
                    foreach (UltraTreeNode childNode in groupNode.Nodes)
                    {
                        // Only direct children of a root node are checked, so a selected root node
                        // or a deeper descendant is never moved here.
                        if (selectedNodes.Contains(childNode))
                        {
                            nodesToMove.Add(childNode.Index, childNode);
                        }
                    }

                    // move those nodes
                    foreach (UltraTreeNode nodeToMove in nodesToMove.Values)
                    {
                        // The first moved node goes to index 0 and the next to index 1, so each
                        // one lands just below the node placed before it.
                        position++;
                        nodeToMove.Reposition(nodeToMove.Parent.Nodes, position);
                    }
                }
                // Sets Selected again on every originally selected node, so the same set stays
                // selected after the reorder and is ready for a repeated click.
                foreach (UltraTreeNode node in selectedNodes)
                {
                    node.Selected = true;
                }
                return;
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Move to top of group]", this);
                return;
            }
            finally
            {
                // Runs on every exit, including the early return and the exception path, so the
                // save button state follows whatever changes were made.
                UpdateSaveButtonState();
            }
        }

        /// <summary>
        /// Shifts each selected child up within its group. Selected children are gathered group by
        /// group in ascending index order, so the uppermost selected node moves first and frees the
        /// slot for the one below it. With A, B, C and with B, C selected, B moves above A and then
        /// C moves above A, giving B, C, A.
        /// </summary>
        private void MoveUpButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.SelectedNodes.Count == 0) { return; }

                List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
                foreach (UltraTreeNode selectedNode in this.NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.SelectedNodes)
                    selectedNodes.Add(selectedNode);

                List<UltraTreeNode> nodesToMove = new List<UltraTreeNode>();
                SortedList<int, UltraTreeNode> groupsByIndex = new SortedList<int, UltraTreeNode>();
                foreach (UltraTreeNode groupNode in NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.Nodes)
                {
                    groupsByIndex.Add(groupNode.Index, groupNode);
                }

                foreach (UltraTreeNode groupNode in groupsByIndex.Values.ToList())
                {
                    SortedList<int, UltraTreeNode> selectedChildren = new SortedList<int, UltraTreeNode>();

                    // get the nodes that need to move
                    foreach (UltraTreeNode childNode in groupNode.Nodes)
                    {
                        // This handler reads each child's Selected flag directly, where the top
                        // and bottom handlers check the copied list.
                        if (childNode.Selected)
                            selectedChildren.Add(childNode.Index, childNode);
                    }

                    foreach (UltraTreeNode childNode in selectedChildren.Values.ToList())
                        nodesToMove.Add(childNode);
                }

                // Groups whose selected nodes have already reached the top
                List<UltraTreeNode> completedGroups = new List<UltraTreeNode>();

                // Once a group's first selected node already sits at index 0, the group is marked
                // complete and its later selected nodes are skipped too, so a block already at the
                // top stays put. With A, B, C and with A, C selected, C therefore does not move,
                // because A was already at the top.
                foreach (UltraTreeNode node in nodesToMove)
                {
                    if (!completedGroups.Contains(node.Parent))
                    {
                        if (node.Index == 0)
                            completedGroups.Add(node.Parent);
                        else
                            node.Reposition(node, NodePosition.Previous);
                    }
                }

                // Restores the selection that was captured before the moves.
                foreach (UltraTreeNode node in selectedNodes)
                    node.Selected = true;

                return;
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Move up]", this);
                return;
            }
            finally
            {
                // As in the other move handlers, refreshes the save button state on every exit.
                UpdateSaveButtonState();
            }
        }


        /// <summary>
        /// Mirrors the move-up handler: shifts each selected child down within its group and
        /// handles the lowest selected node first, so it frees the slot for the one above it.
        /// </summary>
        private void MoveDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.SelectedNodes.Count == 0) { return; }

                List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
                foreach (UltraTreeNode selectedNode in this.NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.SelectedNodes)
                    selectedNodes.Add(selectedNode);

                List<UltraTreeNode> nodesToMove = new List<UltraTreeNode>();
                SortedList<int, UltraTreeNode> groupsByIndex = new SortedList<int, UltraTreeNode>();
                foreach (UltraTreeNode groupNode in NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.Nodes)
                {
                    groupsByIndex.Add(groupNode.Index, groupNode);
                }

                List<UltraTreeNode> groups = groupsByIndex.Values.ToList();
                // Reverses the group order, so groups are handled from the last root node upward.
                groups.Reverse();

                foreach (UltraTreeNode groupNode in groups)
                {
                    SortedList<int, UltraTreeNode> selectedChildren = new SortedList<int, UltraTreeNode>();

                    // get the nodes that need to move
                    foreach (UltraTreeNode childNode in groupNode.Nodes)
                    {
                        if (childNode.Selected)
                            selectedChildren.Add(childNode.Index, childNode);
                    }

                    List<UltraTreeNode> reversedChildren = selectedChildren.Values.ToList();
                    // Reversing the children makes the lowest selected node in each group move
                    // first. With A, B, C and with A, B selected, B moves below C and then A moves
                    // below C, giving C, A, B.
                    reversedChildren.Reverse();

                    foreach (UltraTreeNode childNode in reversedChildren)
                        nodesToMove.Add(childNode);
                }

                // Groups whose selected nodes have already reached the bottom
                List<UltraTreeNode> completedGroups = new List<UltraTreeNode>();

                foreach (UltraTreeNode node in nodesToMove)
                {
                    if (!completedGroups.Contains(node.Parent))
                    {
                        // A group is complete when its lowest selected node already sits at the
                        // last index, Count - 1. Its remaining selected nodes then stay where they
                        // are, so a block already at the bottom does not move.
                        if (node.Index == node.Parent.Nodes.Count - 1)
                            completedGroups.Add(node.Parent);
                        else
                            node.Reposition(node, NodePosition.Next);
                    }
                }

                foreach (UltraTreeNode node in selectedNodes)
                    node.Selected = true;

                return;
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Move down]", this);
                return;
            }
            finally
            {
                UpdateSaveButtonState();
            }
        }

        /// <summary>
        /// Moves every selected child to the bottom of its own group, keeping their relative order,
        /// by filling slots from the last index upward.
        /// </summary>
        private void MoveToBottomButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.SelectedNodes.Count == 0) { return; }

                List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
                foreach (UltraTreeNode selectedNode in this.NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.SelectedNodes)
                    selectedNodes.Add(selectedNode);

                SortedList<int, UltraTreeNode> groupsByIndex = new SortedList<int, UltraTreeNode>();
                foreach (UltraTreeNode groupNode in NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.Nodes)
                {
                    groupsByIndex.Add(groupNode.Index, groupNode);
                }
                List<UltraTreeNode> groups = groupsByIndex.Values.ToList();

                int position = -1;

                foreach (UltraTreeNode groupNode in groups)
                {
                    // Selected children are keyed by Index, so walking the values backwards visits
                    // them from the lowest in the group to the highest.
                    SortedList<int, UltraTreeNode> nodesToMove = new SortedList<int, UltraTreeNode>();

                    // get the nodes that need to move
                    foreach (UltraTreeNode childNode in groupNode.Nodes)
                    {
                        if (selectedNodes.Contains(childNode))
                            nodesToMove.Add(childNode.Index, childNode);
                    }

                    // move those nodes
                    position = groupNode.Nodes.Count - 1;

                    // Each selected node, taken from the bottom up, is placed at the current slot,
                    // and the slot then moves up by one. Example: with A, B, C, D and with A, B
                    // selected, B is placed at index 3 and A at index 2, giving C, D, A, B.
                    for (int i = nodesToMove.Values.Count - 1; i >= 0; i--)
                    {
                        UltraTreeNode nodeToMove = nodesToMove.Values[i];
                        nodeToMove.Reposition(nodeToMove.Parent.Nodes, position);
                        position--;
                    }
                }

                foreach (UltraTreeNode node in selectedNodes)
                    node.Selected = true;

                return;
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Move to bottom of group]", this);
                return;
            }
            finally
            {
                UpdateSaveButtonState();
            }
        }


        #endregion

        #region Expand-Collapse All Buttons

        /// <summary>
        /// The expand and collapse handlers pass straight through to the tree control, and any
        /// exception still goes to the shared handler with the action label.
        /// </summary>
        private void SerializationExpandAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.ExpandAll();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Expand all]", this);
            }
        }

        private void SerializationCollapseAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.CollapseAll();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Collapse all]", this);
            }
        }


        private void PreviewExpandAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                OJILPMAOIHJHJKGLNCHDKJKFPKOCMKJBMCHE.ExpandAll();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Expand all]", this);
            }
        }

        private void PreviewCollapseAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                OJILPMAOIHJHJKGLNCHDKJKFPKOCMKJBMCHE.CollapseAll();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Collapse all]", this);
            }
        }

        #endregion

        #region Refresh Button

        /// <summary>
        /// Rebuilds the tree through ReloadViewSheetTree, passing null as its only argument.
        /// </summary>
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            try
            {
                ReloadViewSheetTree(null);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Refresh]", this);
            }

        }

        #endregion

        #region Menu Clicked Events

        /// <summary>
        /// Each select-all action has a menu item and a button that call the same method, so both
        /// behave the same. SelectAllViews is always called with false from here.
        /// </summary>
        private void SelectAllSchedulesMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SelectAllSchedules();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Select all]", this);
            }

        }

        private void SelectAllSchedulesButton_Click(object sender, EventArgs e)
        {
            try
            {
                SelectAllSchedules();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Select all]", this);
            }
        }

        private void SelectAllViewsMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SelectAllViews(false);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Select all]", this);
            }

        }

        private void SelectAllViewsButton_Click(object sender, EventArgs e)
        {
            try
            {
                SelectAllViews(false);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Select all]", this);
            }

        }
        private void SelectAllSheetsMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SelectAllSheets();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Select all]", this);
            }

        }
        private void SelectAllSheetsButton_Click(object sender, EventArgs e)
        {
            try
            {
                SelectAllSheets();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Select all]", this);
            }

        }

        /// <summary>
        /// Plots only when exactly one node is selected in PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP.
        /// With none or several selected, it returns without a message.
        /// </summary>
        private void PlotNodeMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP.SelectedNodes.Count != 1) { return; }
                UltraTreeNode selectedNode = PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP.SelectedNodes[0];
                PlotNode(selectedNode);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Plot]", this);
            }

        }

        /// <summary>
        /// Expands and collapses the PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP tree, reached from its
        /// menu.
        /// </summary>
        private void PlotTreeExpandAllMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP.ExpandAll();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Expand all]", this);
            }
        }
        private void PlotTreeCollapseAllMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP.CollapseAll();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Collapse all]", this);
            }

        }

        /// <summary>
        /// Delegates to RefreshPlotTree and reports exceptions under the refresh label.
        /// </summary>
        private void RefreshPlotTreeMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshPlotTree();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Refresh]", this);
            }

        }

        /// <summary>
        /// Delegates to RefreshFileCheckboxes, sharing the refresh label with the plot tree
        /// refresh.
        /// </summary>
        private void RefreshFileCheckboxesMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshFileCheckboxes();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Refresh]", this);
            }

        }

        /// <summary>
        /// Delegates to RunSelectedAction and reports failures under the action label.
        /// </summary>
        private void RunSelectedActionMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RunSelectedAction();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "[Action]", this);
            }
        }

        #endregion
        #endregion
    }
}
