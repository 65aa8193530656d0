// Replacement for Infragistics.Win.UltraWinTree.NodeStyle: how nodes are drawn (the check-box styles show check boxes).
namespace Infragistics.Win.UltraWinTree
{
    public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState }
}
