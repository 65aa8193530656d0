// Stands in for SpreadsheetGear.Windows.Controls.RangeChangedEventArgs: the range whose cells were changed in the view.
using System;

namespace SpreadsheetGear.Windows.Controls
{
    public class RangeChangedEventArgs : EventArgs
    {
        public RangeChangedEventArgs(IRange range) { Range = range; }

        public IRange Range { get; }
    }

    public delegate void RangeChangedEventHandler(object sender, RangeChangedEventArgs e);
}
