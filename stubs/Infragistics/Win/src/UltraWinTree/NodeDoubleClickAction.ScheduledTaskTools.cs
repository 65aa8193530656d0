// Replacement for Infragistics.Win.UltraWinTree.NodeDoubleClickAction: what a double-click on a node does (the
// TreeView toggles expansion).
namespace Infragistics.Win.UltraWinTree
{
    public enum NodeDoubleClickAction { Default, ToggleExpansion }
}
