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

        /// <summary>The object of that type this element or one of its parents draws, or null.</summary>
        public object GetContext(System.Type type)
        {
            for (UIElement element = this; element != null; element = element.Parent)
            {
                if (element.SelectableItem != null && type.IsInstanceOfType(element.SelectableItem)) return element.SelectableItem;
            }
            return null;
        }

        public void Offset(int deltaX, int deltaY, bool recursive)
        {
            Rect = new Rectangle(Rect.X + deltaX, Rect.Y + deltaY, Rect.Width, Rect.Height);
            if (recursive) foreach (UIElement child in ChildElements) child.Offset(deltaX, deltaY, true);
        }
    }
}
