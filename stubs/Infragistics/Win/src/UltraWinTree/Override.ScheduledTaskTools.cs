// Replacement for Infragistics.Win.UltraWinTree.Override: the node settings of a tree (double-click action, node style).
namespace Infragistics.Win.UltraWinTree
{
    public partial class Override
    {
        public NodeDoubleClickAction NodeDoubleClickAction { get; set; }

        public NodeStyle NodeStyle { get; set; }
    }
}
