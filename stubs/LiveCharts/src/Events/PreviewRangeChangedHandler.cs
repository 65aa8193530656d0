// Stand-in for LiveCharts.Events.PreviewRangeChangedHandler: the handler of an axis' PreviewRangeChanged.
namespace LiveCharts.Events
{
    public delegate void PreviewRangeChangedHandler(PreviewRangeChangedEventArgs eventArgs);
}
