// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceSlopeLabel: a slope label of a surface, at one point or between
// two.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SurfaceSlopeLabel : FeatureLabel
    {
        public Point2d Location { get; set; }
        public Point2d Location2 { get; set; }
        public SurfaceSlopeLabelType SlopeLabelType { get; set; }

        public static ObjectId Create(ObjectId surfaceId, Point2d point) =>
            Add(surfaceId.Database, new SurfaceSlopeLabel { FeatureId = surfaceId, Location = point, SlopeLabelType = SurfaceSlopeLabelType.OnePoint }, At(point));

        public static ObjectId Create(ObjectId surfaceId, Point2d point1, Point2d point2) =>
            Add(surfaceId.Database, new SurfaceSlopeLabel { FeatureId = surfaceId, Location = point1, Location2 = point2, SlopeLabelType = SurfaceSlopeLabelType.TwoPoint },
                At(new Point2d((point1.X + point2.X) / 2, (point1.Y + point2.Y) / 2)));

        public static ObjectIdCollection GetAvailableSurfaceSlopeLabelIds(ObjectId surfaceId) => LabelsOf<SurfaceSlopeLabel>(surfaceId);
    }
}
