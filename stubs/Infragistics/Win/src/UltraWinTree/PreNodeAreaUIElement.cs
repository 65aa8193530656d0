// Replacement for Infragistics.Win.UltraWinTree.PreNodeAreaUIElement: the area before a node's text (expansion and check box).
namespace Infragistics.Win.UltraWinTree
{
    public class PreNodeAreaUIElement : UIElement
    {
        public PreNodeAreaUIElement(UIElement parent) : base(parent) { }
    }
}
