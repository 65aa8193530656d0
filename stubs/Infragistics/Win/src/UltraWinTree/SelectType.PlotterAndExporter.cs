// Replacement for Infragistics.Win.UltraWinTree.SelectType: how many nodes can be selected and whether they can be dragged.
namespace Infragistics.Win.UltraWinTree
{
    public enum SelectType { Default, None, Single, SingleAutoDrag, Extended, ExtendedAutoDrag }
}
