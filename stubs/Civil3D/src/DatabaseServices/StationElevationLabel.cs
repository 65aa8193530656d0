// Stand-in for Autodesk.Civil.DatabaseServices.StationElevationLabel: a label of a station and elevation in a profile
// view (its feature).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class StationElevationLabel : FeatureLabel
    {
        public double Station { get; set; }
        public double Elevation { get; set; }

        public static ObjectId Create(ObjectId profileViewId, ObjectId labelStyleId, ObjectId markerStyleId, double station, double elevation)
        {
            var view = (ProfileView)profileViewId.GetObject(OpenMode.ForRead);
            double x = 0, y = 0;
            view.FindXYAtStationAndElevation(station, elevation, ref x, ref y);
            return Add(profileViewId.Database, new StationElevationLabel
            {
                FeatureId = profileViewId, StyleId = labelStyleId, AnchorMarkerStyleId = markerStyleId, Station = station, Elevation = elevation
            }, new Point3d(x, y, 0));
        }
    }
}
