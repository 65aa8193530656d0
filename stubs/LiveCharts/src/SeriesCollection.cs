// Stand-in for LiveCharts' SeriesCollection: the series a chart draws; Chart is the chart that shows them, set when a
// chart takes the collection (kept untyped, so that a view model holding series loads where WPF can't).
using System.Collections.ObjectModel;
using LiveCharts.Wpf;

namespace LiveCharts
{
    public class SeriesCollection : ObservableCollection<Series>
    {
        public object Chart { get; internal set; }
    }
}
