// Stands in for SpreadsheetGear.Windows.Controls.RangeSelectionChangedEventArgs: the range now selected in the view.
using System;

namespace SpreadsheetGear.Windows.Controls
{
    public class RangeSelectionChangedEventArgs : EventArgs
    {
        public RangeSelectionChangedEventArgs(IRange rangeSelection) { RangeSelection = rangeSelection; }

        public IRange RangeSelection { get; }
    }

    public delegate void RangeSelectionChangedEventHandler(object sender, RangeSelectionChangedEventArgs e);
}
