// Replacement for Infragistics.Win.UIElement: the area of the screen an item of a control takes; the element at a
// point knows what it shows (a grid's cell).
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public class UIElement
    {
        private readonly Func<Rectangle> bounds;
        private readonly Func<Point, object> _find;
        private readonly object _context;

        internal UIElement(Func<Rectangle> bounds) { this.bounds = bounds; }

        internal UIElement(Func<Point, object> find, object context) { _find = find; _context = context; }

        /// <summary>Whether the point (in the control's client coordinates) lies in the item.</summary>
        public bool PointInElement(Point point) => bounds != null && bounds().Contains(point);

        public UIElement ElementFromPoint(Point point) => new UIElement(_find, _find?.Invoke(point));

        public object GetContext(Type type) => type.IsInstanceOfType(_context) ? _context : null;
    }
}
