// Replacement for the Infragistics.Win.UltraWinGrid InitializeRow event: raised for each row when the grid's data is
// bound and when its rows are refreshed with FireInitializeRow.
using System;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { Row = row; ReInitialize = reInitialize; }
        public UltraGridRow Row { get; }
        public bool ReInitialize { get; }
    }

    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
}
