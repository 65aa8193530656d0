// Replacement for Infragistics.Win.UIElement: the area of the screen an item of a control takes, a drawn part of a
// control with its bounds and child elements.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public class UIElement
    {
        private readonly Func<Rectangle> bounds;
        private Rectangle rect;

        internal UIElement(Func<Rectangle> bounds)
        {
            this.bounds = bounds;
            ChildElements = new UIElementsCollection();
        }

        public UIElement(UIElement parent)
        {
            Parent = parent;
            ChildElements = new UIElementsCollection();
        }

        public UIElement Parent { get; }

        public UIElementsCollection ChildElements { get; }

        /// <summary>The element's bounds: those of the item it stands for, or those set.</summary>
        public Rectangle Rect { get => bounds != null ? bounds() : rect; set => rect = value; }

        /// <summary>The object (a tree node, ...) this element draws; its parent's when it has none of its own.</summary>
        public virtual object SelectableItem => Parent?.SelectableItem;

        /// <summary>Whether the point (in the control's client coordinates) lies in the item.</summary>
        public bool PointInElement(Point point) => Rect.Contains(point);

        /// <summary>The object of that type this element or one of its parents draws, or null.</summary>
        public object GetContext(Type type)
        {
            for (UIElement element = this; element != null; element = element.Parent)
            {
                if (element.SelectableItem != null && type.IsInstanceOfType(element.SelectableItem)) return element.SelectableItem;
            }
            return null;
        }

        public void Offset(int deltaX, int deltaY, bool recursive)
        {
            rect = new Rectangle(Rect.X + deltaX, Rect.Y + deltaY, Rect.Width, Rect.Height);
            if (recursive) foreach (UIElement child in ChildElements) child.Offset(deltaX, deltaY, true);
        }
    }
}
