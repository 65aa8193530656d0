// Stand-in for LiveCharts.Events.PreviewRangeChangedEventArgs: the range an axis is about to show; a handler that sets
// Cancel keeps the axis as it is.
namespace LiveCharts.Events
{
    public class PreviewRangeChangedEventArgs
    {
        public PreviewRangeChangedEventArgs(double previewMinValue, double previewMaxValue)
        {
            PreviewMinValue = previewMinValue;
            PreviewMaxValue = previewMaxValue;
        }

        public double PreviewMinValue { get; }

        public double PreviewMaxValue { get; }

        public bool Cancel { get; set; }
    }
}
