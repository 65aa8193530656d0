// Stands in for SpreadsheetGear.Windows.Controls.RangeSelectionChangingEventArgs: the range about to be selected;
// Cancel keeps the selection as it was.
using System.ComponentModel;

namespace SpreadsheetGear.Windows.Controls
{
    public class RangeSelectionChangingEventArgs : CancelEventArgs
    {
        public RangeSelectionChangingEventArgs(IRange rangeSelection)
        {
            RangeSelection = rangeSelection;
        }

        public IRange RangeSelection { get; }
    }

    public delegate void RangeSelectionChangingEventHandler(object sender, RangeSelectionChangingEventArgs e);
}
