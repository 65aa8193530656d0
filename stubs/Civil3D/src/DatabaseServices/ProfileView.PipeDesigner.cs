// Stand-in for Autodesk.Civil.DatabaseServices.ProfileView (members PipeDesigner calls): the pipe network parts drawn in it,
// and where a station and elevation lie in the drawing. The view's lower left corner is at Location, at the alignment's
// starting station and the view's lowest elevation; elevations are drawn exaggerated.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ProfileView
    {
        public Point3d Location { get; set; }
        public double ElevationMin { get; set; }
        public double VerticalExaggeration { get; set; } = 10;

        public ObjectIdCollection GetNetworkPartProfilesDisplayingMe() =>
            new ObjectIdCollection(CivilData.Objects<ProfileViewPart>(Database).Where(p => !p.IsErased && p.ProfileViewId == ObjectId).Select(p => p.ObjectId).ToArray());

        /// <summary>The view spans its station range (its alignment's length until set) from its lower left corner, and
        /// its elevation range, exaggerated, above it.</summary>
        protected internal override System.Collections.Generic.IEnumerable<Point3d> ExtentsPoints() =>
            new[] { Location, new Point3d(Location.X + StationEnd - StationStart, Location.Y + (ElevationMax - ElevationMin) * VerticalExaggeration, 0) };

        public void FindXYAtStationAndElevation(double station, double elevation, ref double x, ref double y)
        {
            double start = AlignmentId.IsValid ? ((Alignment)AlignmentId.GetObject(OpenMode.ForRead)).StartingStation : 0;
            x = Location.X + station - start;
            y = Location.Y + (elevation - ElevationMin) * VerticalExaggeration;
        }
    }
}
