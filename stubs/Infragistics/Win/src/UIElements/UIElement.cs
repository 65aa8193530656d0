// Replacement for Infragistics.Win.UIElement: a drawn part of a control, with its bounds and child elements.
using System.Drawing;

namespace Infragistics.Win
{
    public class UIElement
    {
        public UIElement(UIElement parent)
        {
            Parent = parent;
            ChildElements = new UIElementsCollection();
        }

        public UIElement Parent { get; }

        public UIElementsCollection ChildElements { get; }

        public Rectangle Rect { get; set; }

        /// <summary>The object (a tree node, ...) this element draws; its parent's when it has none of its own.</summary>
        public virtual object SelectableItem => Parent?.SelectableItem;

        public void Offset(int deltaX, int deltaY, bool recursive)
        {
            Rect = new Rectangle(Rect.X + deltaX, Rect.Y + deltaY, Rect.Width, Rect.Height);
            if (recursive) foreach (UIElement child in ChildElements) child.Offset(deltaX, deltaY, true);
        }
    }
}
