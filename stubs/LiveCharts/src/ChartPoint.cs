// Stand-in for LiveCharts' ChartPoint: a point of a series as the chart hands it to a label formatter; Instance is
// the value the series holds.
namespace LiveCharts
{
    public class ChartPoint
    {
        public ChartPoint(object instance, double x, double y)
        {
            Instance = instance;
            X = x;
            Y = y;
        }

        public object Instance { get; }

        public double X { get; }

        public double Y { get; }
    }
}
