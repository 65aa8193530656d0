// Replacement for Infragistics.Win.UltraWinTree.NodeEventArgs: the node an event is about.
using System;

namespace Infragistics.Win.UltraWinTree
{
    public partial class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node) { TreeNode = node; }

        public UltraTreeNode TreeNode { get; }
    }
}
