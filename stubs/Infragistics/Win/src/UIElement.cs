// Replacement for Infragistics.Win.UIElement: a part of a control on screen; the element at a point knows what it
// shows (a grid's cell).
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public class UIElement
    {
        private readonly Func<Point, object> _find;
        private readonly object _context;

        internal UIElement(Func<Point, object> find, object context) { _find = find; _context = context; }

        public UIElement ElementFromPoint(Point point) => new UIElement(_find, _find(point));

        public object GetContext(Type type) => type.IsInstanceOfType(_context) ? _context : null;
    }
}
