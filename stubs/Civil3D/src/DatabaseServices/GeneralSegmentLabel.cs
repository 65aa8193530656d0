// Stand-in for Autodesk.Civil.DatabaseServices.GeneralSegmentLabel: a line or curve label on a segment of a drawing
// object (its feature), at a ratio along the segment.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class GeneralSegmentLabel : FeatureLabel
    {
        public double Ratio { get; set; }
        public ObjectId LineLabelStyleId { get; set; }
        public ObjectId CurveLabelStyleId { get; set; }

        public static ObjectId Create(ObjectId featureId, double ratio) => Create(featureId, ratio, ObjectId.Null, ObjectId.Null);

        public static ObjectId Create(ObjectId featureId, double ratio, ObjectId lineLabelStyleId, ObjectId curveLabelStyleId)
        {
            var curve = featureId.GetObject(OpenMode.ForRead) as Curve;
            var anchor = curve == null ? Point3d.Origin : curve.StartPoint + (curve.EndPoint - curve.StartPoint) * ratio;
            return Add(featureId.Database, new GeneralSegmentLabel
            {
                FeatureId = featureId, Ratio = ratio, LineLabelStyleId = lineLabelStyleId, CurveLabelStyleId = curveLabelStyleId, StyleId = lineLabelStyleId
            }, anchor);
        }
    }
}
