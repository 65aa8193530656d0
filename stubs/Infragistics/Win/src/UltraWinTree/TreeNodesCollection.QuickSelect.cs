// Replacement for Infragistics.Win.UltraWinTree.TreeNodesCollection (members QuickSelect calls): adding a node made
// beforehand, and showing or hiding a node's TreeNode among the shown ones.
using System.Linq;

namespace Infragistics.Win.UltraWinTree
{
    public partial class TreeNodesCollection
    {
        public void Add(UltraTreeNode node) => InsertNode(Count, node);

        internal void ShowOrHide(UltraTreeNode node)
        {
            if (!node.Visible)
            {
                node.ViewNode.Remove();
            }
            else if (node.ViewNode.TreeView == null && node.ViewNode.Parent == null)
            {
                ViewNodes.Insert(this.TakeWhile(n => n != node).Count(n => n.Visible), node.ViewNode);
            }
        }
    }
}
