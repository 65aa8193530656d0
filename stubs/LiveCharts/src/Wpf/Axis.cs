// Stand-in for LiveCharts.Wpf.Axis: an axis of a chart and the range it shows. SetRange first offers the range to
// PreviewRangeChanged; a handler that cancels keeps the axis as it is.
using System.Windows;
using LiveCharts.Events;

namespace LiveCharts.Wpf
{
    public class Axis : FrameworkElement
    {
        public event PreviewRangeChangedHandler PreviewRangeChanged;

        public double MinValue { get; set; } = double.NaN;

        public double MaxValue { get; set; } = double.NaN;

        public void SetRange(double min, double max)
        {
            var args = new PreviewRangeChangedEventArgs(min, max);
            PreviewRangeChanged?.Invoke(args);
            if (args.Cancel)
            {
                return;
            }

            MinValue = min;
            MaxValue = max;
        }
    }
}
