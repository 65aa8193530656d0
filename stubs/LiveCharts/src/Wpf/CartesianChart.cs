// Stand-in for LiveCharts.Wpf.CartesianChart: a chart of series on X and Y axes. It draws nothing; it holds its axes
// and series, as the windows that show it read them.
using System.Windows.Controls;

namespace LiveCharts.Wpf
{
    public class CartesianChart : Control
    {
        private SeriesCollection _series;

        public CartesianChart()
        {
            AxisX = new AxesCollection { Chart = this };
            AxisY = new AxesCollection { Chart = this };
        }

        public AxesCollection AxisX { get; }

        public AxesCollection AxisY { get; }

        public ZoomingOptions Zoom { get; set; }

        public SeriesCollection Series
        {
            get { return _series; }
            set
            {
                _series = value;
                if (_series != null)
                {
                    _series.Chart = this;
                }
            }
        }
    }
}
