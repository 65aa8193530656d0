// Replacement for Infragistics.Win.UltraWinTree.SelectionBehavior: how nodes are selected.
namespace Infragistics.Win.UltraWinTree
{
    public enum SelectionBehavior { Default, RowSelect, DragOnly }
}
