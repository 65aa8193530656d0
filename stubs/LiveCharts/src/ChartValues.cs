// Stand-in for LiveCharts' ChartValues<T> (the LiveCharts charting library, not served by any registry): the values
// of one series, an observable list.
using System.Collections.ObjectModel;

namespace LiveCharts
{
    public class ChartValues<T> : ObservableCollection<T>
    {
    }
}
