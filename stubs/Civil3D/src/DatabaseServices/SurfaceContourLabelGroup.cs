// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceContourLabelGroup: contour labels of a surface along a line (its
// axis) and the label styles of major, minor and user contours.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_SURFACE_CONTOUR_LABEL_GROUP")]
    public class SurfaceContourLabelGroup : FeatureLabel
    {
        public List<Point2d> Axis { get; set; } = new List<Point2d>();
        public ObjectId MajorContourLabelStyleId { get; set; }
        public ObjectId MinorContourLabelStyleId { get; set; }
        public ObjectId UserContourLabelStyleId { get; set; }

        public static ObjectId Create(ObjectId surfaceId, Point2dCollection axis) =>
            Add(surfaceId.Database, new SurfaceContourLabelGroup { FeatureId = surfaceId, Axis = axis.ToList() }, At(axis[0]));
    }
}
