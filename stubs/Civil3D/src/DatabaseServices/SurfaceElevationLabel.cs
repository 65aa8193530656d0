// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceElevationLabel: a spot elevation label of a surface.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SurfaceElevationLabel : FeatureLabel
    {
        public Point2d Location { get; set; }

        public static ObjectId Create(ObjectId surfaceId, Point2d point) =>
            Add(surfaceId.Database, new SurfaceElevationLabel { FeatureId = surfaceId, Location = point }, At(point));

        public static ObjectId Create(ObjectId surfaceId, Point2d point, ObjectId labelStyleId, ObjectId markerStyleId) =>
            Add(surfaceId.Database, new SurfaceElevationLabel { FeatureId = surfaceId, Location = point, StyleId = labelStyleId, AnchorMarkerStyleId = markerStyleId }, At(point));

        public static ObjectIdCollection GetAvailableSurfaceElevationLabelIds(ObjectId surfaceId) => LabelsOf<SurfaceElevationLabel>(surfaceId);
    }
}
