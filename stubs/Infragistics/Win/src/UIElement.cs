// Replacement for Infragistics.Win.UIElement: the area of the screen an item of a control takes, a drawn part of a
// control with its bounds and child elements; the element at a point knows what it shows (a grid's cell).
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public class UIElement
    {
        private readonly Func<Rectangle> bounds;
        private Rectangle rect;
        private readonly Func<Point, object> _find;
        private readonly object _context;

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

        internal UIElement(Func<Point, object> find, object context)
        {
            _find = find;
            _context = context;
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

        public UIElement ElementFromPoint(Point point) => new UIElement(_find, _find?.Invoke(point));

        /// <summary>The object of that type this element shows, or one its parents draw, or null.</summary>
        public object GetContext(Type type)
        {
            if (type.IsInstanceOfType(_context)) return _context;
            for (UIElement element = this; element != null; element = element.Parent)
            {
                if (element.SelectableItem != null && type.IsInstanceOfType(element.SelectableItem)) return element.SelectableItem;
            }
            return null;
        }

        /// <summary>The element under the mouse in the control this element draws, or null.</summary>
        public UIElement LastElementEntered => _context is System.Windows.Forms.Control control
            ? ElementFromPoint(control.PointToClient(System.Windows.Forms.Control.MousePosition)) : null;

        /// <summary>This element, a parent, or the element it stands for, of that type; or null.</summary>
        public UIElement GetAncestor(Type type)
        {
            for (UIElement element = this; element != null; element = element.Parent)
            {
                if (type.IsInstanceOfType(element)) return element;
            }
            return _context is UIElement own && type.IsInstanceOfType(own) ? own : null;
        }

        public void Offset(int deltaX, int deltaY, bool recursive)
        {
            rect = new Rectangle(Rect.X + deltaX, Rect.Y + deltaY, Rect.Width, Rect.Height);
            if (recursive) foreach (UIElement child in ChildElements) child.Offset(deltaX, deltaY, true);
        }
    }
}
