// Replacement for Infragistics.Win.UltraWinTree.TreeNodeUIElement: the element that draws one tree node.
namespace Infragistics.Win.UltraWinTree
{
    public class TreeNodeUIElement : UIElement
    {
        private readonly UltraTreeNode node;

        public TreeNodeUIElement(UIElement parent, UltraTreeNode node) : base(parent) { this.node = node; }

        public override object SelectableItem => node;
    }
}
