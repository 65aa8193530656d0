/*
 * Walks from an event's tree node up to the root: the owning control first propagates that node's
 * check state, then updates its ancestors'. NodeEvent and Owner must be set before calling
 * WalkAncestors.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using TELBEZO;

namespace TELBEZO.Util.ScheduledTaskTools
{
    /// <summary>
    /// Edit schedules to be run
    /// </summary>
    partial class ctlEditScheduledTask : UserControl
    {
        #region TreeView
        private sealed class TreeNodeWalker
        {
            public Infragistics.Win.UltraWinTree.NodeEventArgs NodeEvent;
            public ctlEditScheduledTask Owner;

            internal void WalkAncestors()
            {
                UltraTreeNode node = NodeEvent.TreeNode;
                Owner.PropagateCheckState(node);
                // The loop stops at the root, whose Parent is null, so the root itself is never
                // passed to UpdateParentCheckState.
                while (node.Parent != null)
                {
                    Owner.UpdateParentCheckState(node);
                    node = node.Parent;
                }
            }
        }
        #endregion
    }
}
