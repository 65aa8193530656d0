// Replacement for Infragistics.Win.UIElementEventArgs: the element an element event is about.
using System;

namespace Infragistics.Win
{
    public class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element) { Element = element; }

        public UIElement Element { get; }
    }
}
