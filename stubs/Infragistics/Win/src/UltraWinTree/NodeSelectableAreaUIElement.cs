// Replacement for Infragistics.Win.UltraWinTree.NodeSelectableAreaUIElement: the selectable text area of a node.
namespace Infragistics.Win.UltraWinTree
{
    public class NodeSelectableAreaUIElement : UIElement
    {
        public NodeSelectableAreaUIElement(UIElement parent) : base(parent) { }
    }
}
