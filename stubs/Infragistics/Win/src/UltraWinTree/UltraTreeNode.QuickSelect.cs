// Replacement for Infragistics.Win.UltraWinTree.UltraTreeNode (members QuickSelect calls): the collection the node is
// in, its removal, and whether it is shown (a hidden node's TreeNode is taken out of the view and put back in place).
using System.Linq;

namespace Infragistics.Win.UltraWinTree
{
    public partial class UltraTreeNode
    {
        private bool visible = true;

        public TreeNodesCollection ParentNodesCollection => ParentCollection;

        public bool HasVisibleNodes => Nodes.Any(node => node.Visible);

        public bool Visible
        {
            get => visible;
            set
            {
                if (visible == value) return;
                visible = value;
                ParentCollection?.ShowOrHide(this);
            }
        }

        public void Remove() => ParentCollection?.Remove(this);
    }
}
