// Stand-in for LiveCharts.Wpf.LineSeries: a series drawn as a line through its points.
namespace LiveCharts.Wpf
{
    public class LineSeries : Series
    {
        public double LineSmoothness { get; set; } = 0.7;
    }
}
