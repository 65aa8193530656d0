// Stand-in for LiveCharts.Wpf.Series: a series of values drawn on a chart, with its title, brushes and labels. It is a
// plain class, not a WPF element, so that the view models holding series load where WPF can't (under Mono, with the
// PresentationCore stand-in for its brush and font weight).
using System;
using System.Collections;
using System.Windows;
using System.Windows.Media;

namespace LiveCharts.Wpf
{
    public abstract class Series
    {
        public string Title { get; set; }

        public IList Values { get; set; }

        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }

        public FontWeight FontWeight { get; set; }

        public double Width { get; set; }

        public bool DataLabels { get; set; }

        public Func<ChartPoint, string> LabelPoint { get; set; }
    }
}
