// Stand-in for Autodesk.Civil.DatabaseServices.StationOffsetLabel: a label of a point's station and offset along an
// alignment (its feature).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class StationOffsetLabel : FeatureLabel
    {
        public Point2d Location { get; set; }

        public static ObjectId Create(ObjectId alignmentId, ObjectId labelStyleId, ObjectId markerStyleId, Point2d point) =>
            Add(alignmentId.Database, new StationOffsetLabel { FeatureId = alignmentId, StyleId = labelStyleId, AnchorMarkerStyleId = markerStyleId, Location = point }, At(point));
    }
}
