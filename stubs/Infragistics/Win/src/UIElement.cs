// Replacement for Infragistics.Win.UIElement: the area of the screen an item of a control takes.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public class UIElement
    {
        private readonly Func<Rectangle> bounds;

        internal UIElement(Func<Rectangle> bounds) { this.bounds = bounds; }

        /// <summary>Whether the point (in the control's client coordinates) lies in the item.</summary>
        public bool PointInElement(Point point) => bounds().Contains(point);
    }
}
