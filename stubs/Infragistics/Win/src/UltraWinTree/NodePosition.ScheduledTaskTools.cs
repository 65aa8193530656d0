// Replacement for Infragistics.Win.UltraWinTree.NodePosition: where UltraTreeNode.Reposition puts a node.
namespace Infragistics.Win.UltraWinTree
{
    public enum NodePosition { First, Last, Previous, Next }
}
