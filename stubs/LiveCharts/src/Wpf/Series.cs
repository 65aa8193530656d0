// Stand-in for LiveCharts.Wpf.Series: a series of values drawn on a chart, with its title, brushes and labels.
using System;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Media;

namespace LiveCharts.Wpf
{
    public abstract class Series : Control
    {
        public string Title { get; set; }

        public IList Values { get; set; }

        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }

        public bool DataLabels { get; set; }

        public Func<ChartPoint, string> LabelPoint { get; set; }
    }
}
