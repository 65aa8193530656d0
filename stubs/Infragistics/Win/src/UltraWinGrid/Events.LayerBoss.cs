// Replacement for the Infragistics.Win.UltraWinGrid event arguments and handlers LayerBoss uses: a cell's button
// clicked, and a selection about to change (which a handler may cancel).
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; }
    }

    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public partial class BeforeSelectChangeEventArgs : CancelEventArgs
    {
        public BeforeSelectChangeEventArgs(Type type) { Type = type; }
        public Type Type { get; }
    }

    public delegate void BeforeSelectChangeEventHandler(object sender, BeforeSelectChangeEventArgs e);
}
