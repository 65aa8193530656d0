// Stand-in for Autodesk.Civil.DatabaseServices.SectionView: where it is drawn and the offset and elevation at a drawing
// point (false when the point is below the view's datum) (LabelGenie).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SectionView
    {
        /// <summary>The drawing point of offset 0 at the lowest elevation.</summary>
        public Point3d Location { get; set; }
        public double ElevationMin { get; set; }
        public double VerticalExaggeration { get; set; } = 1;

        public bool FindOffsetAndElevationAtXY(double x, double y, ref double offset, ref double elevation)
        {
            offset = x - Location.X;
            elevation = ElevationMin + (y - Location.Y) / VerticalExaggeration;
            return y >= Location.Y - 1e-9;
        }

        public void FindXYAtOffsetAndElevation(double offset, double elevation, ref double x, ref double y)
        {
            x = Location.X + offset;
            y = Location.Y + (elevation - ElevationMin) * VerticalExaggeration;
        }

        protected internal override System.Collections.Generic.IEnumerable<Point3d> ExtentsPoints() => new[] { Location };
    }
}
