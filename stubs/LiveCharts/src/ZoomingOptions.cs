// Stand-in for LiveCharts' ZoomingOptions: the axes a chart zooms on.
namespace LiveCharts
{
    public enum ZoomingOptions
    {
        None,
        X,
        Y,
        Xy
    }
}
