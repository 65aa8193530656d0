// Stand-in for LiveCharts' SeriesCollection: the series a chart draws; Chart is the chart that shows them, set when a
// chart takes the collection.
using System.Collections.ObjectModel;
using LiveCharts.Wpf;

namespace LiveCharts
{
    public class SeriesCollection : ObservableCollection<Series>
    {
        public CartesianChart Chart { get; internal set; }
    }
}
