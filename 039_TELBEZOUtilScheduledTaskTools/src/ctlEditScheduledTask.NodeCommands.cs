using TELBEZO.Util.DataSetTools;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
namespace TELBEZO.Util.ScheduledTaskTools
{
    partial class ctlEditScheduledTask : System.Windows.Forms.UserControl
    {
        #region Control Events
        /// <summary>
        /// event handler that moves the selected nodes to the bottom of their node collections
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveSelectedNodesToBottom(object sender, EventArgs e)
        {
            try
            {
                if (TaskTree.SelectedNodes.Count == 0)
                {
                    return;
                }

                // The selection is copied into a plain list first because Reposition and the
                // re-selection below change TaskTree.SelectedNodes, and the list keeps the
                // original set for the Contains tests and for restoring the selection at the end.
                List<UltraTreeNode> list_selectedNodes = new List<UltraTreeNode>();
                foreach (UltraTreeNode node in TaskTree.SelectedNodes)
                {
                    list_selectedNodes.Add(node);
                }
                // Top-level nodes are keyed by Index so list_a comes out in their current visual
                // order. Indexes within one collection are distinct, so SortedList.Add does not
                // throw on duplicates here.
                SortedList<int, UltraTreeNode> reposition_list_a = new SortedList<int, UltraTreeNode>();
                foreach (UltraTreeNode catNode in TaskTree.Nodes)
                {
                    reposition_list_a.Add(catNode.Index, catNode);
                }
                List<UltraTreeNode> list_a = reposition_list_a.Values.ToList<UltraTreeNode>();
                int reposition_int = -1;
                // Only the direct children of each top-level node are moved. Selected nodes deeper
                // than one level are not repositioned by this loop.
                foreach (UltraTreeNode node in list_a)
                {
                    // Selected children are keyed by their current Index, which gives them in
                    // top-to-bottom order within this parent.
                    SortedList<int, UltraTreeNode> reposition_list_b = new SortedList<int, UltraTreeNode>();
                    foreach (UltraTreeNode subNode in node.Nodes)
                    {
                        if (list_selectedNodes.Contains(subNode))
                        {
                            reposition_list_b.Add(subNode.Index, subNode);
                        }
                    }
                    // The target slot starts at the last position of the parent's collection and
                    // moves up by one for each moved node. Example: with 5 children of which those
                    // at 1 and 3 are selected, the node at 3 goes to 4, then the node at 1 goes to
                    // 3, so their relative order is kept.
                    reposition_int = node.Nodes.Count - 1;
                    // Working from the lowest selected node upwards keeps each remaining node's
                    // Index unchanged until it is moved, because only nodes below it have shifted.
                    for (int i = reposition_list_b.Values.Count - 1; i >= 0; i--)
                    {
                        UltraTreeNode nodeToReposition = reposition_list_b.Values[i];
                        // Reposition targets the node's own parent collection, so a node never
                        // changes parent here; it only moves within its siblings.
                        nodeToReposition.Reposition(nodeToReposition.Parent.Nodes, reposition_int);
                        reposition_int--;
                    }
                }
                // Selected top-level nodes get the same treatment: list_a is reversed so the
                // lowest selected node is placed last, and each next one goes one slot above it,
                // keeping their relative order.
                int finalReposition = TaskTree.Nodes.Count - 1;
                list_a.Reverse();
                foreach (UltraTreeNode node in list_a)
                {
                    // This tests the node's live Selected flag, not list_selectedNodes, so it
                    // depends on Reposition of the children not having cleared the selection of
                    // their top-level parent.
                    if (!node.Selected) continue;
                    node.Reposition(TaskTree.Nodes, finalReposition);
                    finalReposition--;
                }
                // The selection is restored from the saved list after all moves, since
                // repositioning can leave nodes deselected.
                foreach (UltraTreeNode node in list_selectedNodes)
                {
                    node.Selected = true;
                }
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(17038), this);
            }
        }
        /// <summary>
        /// event handler that reloads the tree with files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReloadTree(object sender, EventArgs e)
        {
            try
            {
                // A null argument passes no particular node, in contrast to LoadCurrentNode, which
                // passes the clicked node.
                this.AddFiles(null);
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(17112), this);
            }
        }
        /// <summary>
        /// event handler that selects all nodes in the tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectAllNodes(object sender, EventArgs e)
        {
            try
            {
                // Only file nodes are added, not folder nodes; the second AddRange argument is
                // passed as true.
                TaskTree.SelectedNodes.AddRange(UltraTreeUtils.GetAllFileNodes(TaskTree, false), true);
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(17172), this);
            }
        }
        /// <summary>
        /// event handler that clears the selection in the tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearSelection(object sender, EventArgs e)
        {
            try
            {
                this.TaskTree.SelectedNodes.Clear();
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(17238), this);
            }
        }
        /// <summary>
        /// event handler that checks all nodes in the tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckAllNodes(object sender, EventArgs e)
        {
            try
            {
                // As in SelectAllNodes, only file nodes are affected; folder nodes keep their
                // checked state.
                foreach (UltraTreeNode node in UltraTreeUtils.GetAllFileNodes(this.TaskTree, false))
                {
                    node.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(17308), this);
            }
        }
        /// <summary>
        /// event handler that unchecks all nodes in the tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UncheckAllNodes(object sender, EventArgs e)
        {
            try
            {
                foreach (UltraTreeNode node in UltraTreeUtils.GetAllFileNodes(this.TaskTree, false))
                {
                    node.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                }
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(17372), this);
            }
        }
        /// <summary>
        /// event handler that checks the selected nodes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckSelectedNodes(object sender, EventArgs e)
        {
            try
            {
                foreach (UltraTreeNode node in this.TaskTree.SelectedNodes)
                {
                    node.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(17440), this);
            }
        }
        /// <summary>
        /// event handler that unchecks the selected nodes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UncheckSelectedNodes(object sender, EventArgs e)
        {
            try
            {
                foreach (UltraTreeNode node in this.TaskTree.SelectedNodes)
                {
                    node.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                }
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(17522), this);
            }
        }
        /// <summary>
        /// event handler that removes all nodes after confirmation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteAllNodes(object sender, EventArgs e)
        {
            try
            {
                string question = StringResources.StringLookup.GetString(17608);
                // Only an explicit No cancels. Any other dialog result continues with the removal.
                if (MessageBox.Show(this, question, StringResources.StringLookup.GetString(17806), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                // Only file nodes are collected, so folder nodes are not passed to RemoveNodes
                // here.
                List<UltraTreeNode> nodes = UltraTreeUtils.GetAllFileNodes(this.TaskTree, false);
                this.RemoveNodes(nodes);
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(17840), this);
            }
        }
        /// <summary>
        /// event handler that removes the checked nodes after confirmation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteCheckedNodes(object sender, EventArgs e)
        {
            try
            {
                String question = StringResources.StringLookup.GetString(17918);
                if (MessageBox.Show(this, question, StringResources.StringLookup.GetString(17806), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                // The list is built after the confirmation, so it reflects the checked state at
                // the moment the user answered Yes.
                List<UltraTreeNode> nodes = UltraTreeUtils.GetCheckedFileNodes(this.TaskTree, false);
                this.RemoveNodes(nodes);
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(18134), this);
            }
        }
        /// <summary>
        /// event handler that expands all nodes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunFirstToolbarCommand(object sender, EventArgs e)
        {
            try
            {
                // Passing null as the event args relies on OnExpandAllClicked not reading them.
                this.OnExpandAllClicked(this, null);
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(18230), this);
            }
        }
        /// <summary>
        /// event handler that collapses all nodes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunSecondToolbarCommand(object sender, EventArgs e)
        {
            try
            {
                // Passing null as the event args relies on OnCollapseAllClicked not reading them.
                this.OnCollapseAllClicked(this, null);
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(18296), this);
            }
        }
        /// <summary>
        /// event handler that opens the config file settings of the clicked node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditNodeSettings(object sender, EventArgs e)
        {
            try
            {
                // The node's Tag is cast to a ConfigFileRow. If selectedNode is null or its Tag is
                // of another type, the resulting exception is shown by the error dialog below.
                frmEditConfigFileSettings settingsForm = new frmEditConfigFileSettings((TaskProcessingOrderDS.ConfigFileRow)selectedNode.Tag, this.callingAppSettings, this.configFileName);
                // The form is shown modally with this control as owner, so the tree cannot be
                // edited while the settings are open.
                settingsForm.ShowDialog(this);
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(18364), this);
            }
        }
        /// <summary>
        /// event handler that adds a wildcard to the clicked node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshCurrentNode(object sender, EventArgs e)
        {
            try
            {
                this.AddWildcard(this.selectedNode);
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(18432), this);
            }
        }
        /// <summary>
        /// event handler that adds files to the clicked node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadCurrentNode(object sender, EventArgs e)
        {
            try
            {
                this.AddFiles(this.selectedNode);
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(18494), this);
            }
        }
        /// <summary>
        /// event handler that selects the sub nodes of the clicked node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectChildNodes(object sender, EventArgs e)
        {
            try
            {
                // selectedNode is the node that was clicked, not a member of
                // TaskTree.SelectedNodes, so it can be null when the click was not on a node.
                if (this.selectedNode == null)
                {
                    return;
                }
                // Setting Selected node by node adds to the current selection instead of replacing
                // it.
                foreach (UltraTreeNode node in UltraTreeUtils.GetAllSubNodes(this.selectedNode))
                {
                    node.Selected = true;
                }
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(18584), this);
            }
        }
        /// <summary>
        /// event handler that deselects the sub nodes of the clicked node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeselectChildNodes(object sender, EventArgs e)
        {
            try
            {
                if (this.selectedNode == null)
                {
                    return;
                }
                foreach (UltraTreeNode node in  UltraTreeUtils.GetAllSubNodes(this.selectedNode))
                {
                    node.Selected = false;
                }
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(18690), this);
            }
        }
        /// <summary>
        /// event handler that checks the sub nodes of the clicked node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckChildNodes(object sender, EventArgs e)
        {
            try
            {
                if (selectedNode != null)
                {
                    foreach (UltraTreeNode node in UltraTreeUtils.GetAllSubNodes(selectedNode))
                    {
                        node.CheckedState = System.Windows.Forms.CheckState.Checked;
                    }
                }
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(18800), this);
            }
        }
        /// <summary>
        /// event handler that unchecks the sub nodes of the clicked node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UncheckChildNodes(object sender, EventArgs e)
        {
            try
            {
                if (selectedNode != null)
                {
                    foreach (UltraTreeNode node in UltraTreeUtils.GetAllSubNodes(selectedNode))
                    {
                        node.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    }
                }
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(18904), this);
            }
        }
        /// <summary>
        /// event handler that checks the file sub nodes of the clicked node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckNodeBranch(object sender, EventArgs e)
        {
            try
            {
                if (this.selectedNode == null)
                {
                    return;
                }
                // isNewTask is cleared before the branch is checked, so it changes even if the
                // branch has no file nodes.
                this.isNewTask = false;
                foreach (UltraTreeNode node in UltraTreeUtils.GetAllFileSubNodes(this.selectedNode))
                {
                    node.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(19012), this);
            }
        }
        /// <summary>
        /// event handler that unchecks the file sub nodes of the clicked node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UncheckNodeBranch(object sender, EventArgs e)
        {
            try
            {
                if (this.selectedNode == null)
                {
                    return;
                }
                // As in CheckNodeBranch, isNewTask is cleared even when no file nodes are found.
                this.isNewTask = false;
                foreach (UltraTreeNode node in UltraTreeUtils.GetAllFileSubNodes(this.selectedNode))
                {
                    node.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                }
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(19134), this);
            }
        }
        /// <summary>
        /// event handler that removes the sub nodes of the clicked node after confirmation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteChildNodes(object sender, EventArgs e)
        {
            try
            {
                string question = StringResources.StringLookup.GetString(19260);
                if (MessageBox.Show(this, question, StringResources.StringLookup.GetString(17806), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                // Unlike SelectChildNodes, there is no null test on selectedNode here; whatever
                // GetAllSubNodes does with null ends in the error dialog.
                List<UltraTreeNode> allSubNodes = UltraTreeUtils.GetAllSubNodes(this.selectedNode);
                this.RemoveNodes(allSubNodes);
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(19418), this);
            }
        }
        /// <summary>
        /// event handler that removes the file sub nodes of the clicked node after confirmation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteNodeBranch(object sender, EventArgs e)
        {
            try
            {
                String question = StringResources.StringLookup.GetString(19522);
                if (MessageBox.Show(this, question, StringResources.StringLookup.GetString(17806), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // Only the file nodes below the clicked node are removed, while DeleteChildNodes
                // removes all sub nodes.
                List<UltraTreeNode> nodes = UltraTreeUtils.GetAllFileSubNodes(this.selectedNode);
                this.RemoveNodes(nodes);
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(19698), this);
            }
        }
        /// <summary>
        /// event handler that removes the top level nodes of the tree after confirmation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteTopLevelNodes(object sender, EventArgs e)
        {
            try
            {
                string question = StringResources.StringLookup.GetString(19812);
                if (MessageBox.Show(this, question, StringResources.StringLookup.GetString(17806), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // Removing the top-level nodes takes their whole subtrees with them.
                List<UltraTreeNode> nodes = UltraTreeUtils.GetTopLevelNodes(TaskTree);
                RemoveNodes(nodes);
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(19960), this);
            }
        }
        /// <summary>
        /// event handler that removes the selected nodes of the tree after confirmation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteSelectedNodes(object sender, EventArgs e)
        {
            try
            {
                string question = StringResources.StringLookup.GetString(20036);
                if (MessageBox.Show(this, question, StringResources.StringLookup.GetString(17806), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // Only selected file nodes are removed; selected folder nodes stay in the tree.
                List<UltraTreeNode> nodes = UltraTreeUtils.GetSelectedFileNodes(TaskTree);
                RemoveNodes(nodes);
            }
            catch (Exception exc)
            {
                Common.ShowExceptionDialog(exc, StringResources.StringLookup.GetString(19960), this);
            }
        }
        #endregion Control Events
    }
}
