// Part of the stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileViewStyle (members SheetGenerator calls):
// the grid's axis offsets, the graph's vertical exaggeration and the axes' major tick intervals, kept with the style.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class ProfileViewStyle
    {
        public GridStyle GridStyle { get; set; } = new GridStyle();
        public GraphStyle GraphStyle { get; set; } = new GraphStyle();
        public AxisStyle LeftAxis { get; set; } = new AxisStyle();
        public AxisStyle RightAxis { get; set; } = new AxisStyle();
    }

    public class GridStyle
    {
        public double AxisOffsetLeft { get; set; }
        public double AxisOffsetRight { get; set; }
    }

    public class GraphStyle
    {
        public double VerticalExaggeration { get; set; } = 10;
    }

    public class AxisStyle
    {
        public TickStyle MajorTickStyle { get; set; } = new TickStyle();
    }

    public class TickStyle
    {
        public double Interval { get; set; } = 10;
    }
}
