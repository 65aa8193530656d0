// Stand-in for LiveCharts.Wpf.AxesCollection: the axes of one direction of a chart; Chart is the chart that holds them.
using System.Collections.ObjectModel;

namespace LiveCharts.Wpf
{
    public class AxesCollection : ObservableCollection<Axis>
    {
        public CartesianChart Chart { get; internal set; }
    }
}
