// Stand-in for LiveCharts.Defaults.ObservablePoint: an X/Y value of a series.
namespace LiveCharts.Defaults
{
    public class ObservablePoint
    {
        public ObservablePoint()
        {
        }

        public ObservablePoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
