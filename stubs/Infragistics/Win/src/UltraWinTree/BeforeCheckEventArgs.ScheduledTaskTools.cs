// Replacement for Infragistics.Win.UltraWinTree.BeforeCheckEventArgs: the node whose check state is about to change;
// setting Cancel keeps its state.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinTree
{
    public partial class BeforeCheckEventArgs : CancelEventArgs
    {
        public BeforeCheckEventArgs(UltraTreeNode node) { TreeNode = node; }

        public UltraTreeNode TreeNode { get; }
    }
}
