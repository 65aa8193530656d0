// Replacement for the Infragistics.Win.UltraWinGrid event arguments and handlers the products use.
using System;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class ClickCellEventArgs : EventArgs
    {
        public ClickCellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; }
    }

    public delegate void ClickCellEventHandler(object sender, ClickCellEventArgs e);

    public partial class AfterSelectChangeEventArgs : EventArgs
    {
        public AfterSelectChangeEventArgs(Type type) { Type = type; }
        public Type Type { get; }
    }

    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
}
