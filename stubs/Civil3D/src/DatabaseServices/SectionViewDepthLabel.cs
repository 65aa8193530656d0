// Stand-in for Autodesk.Civil.DatabaseServices.SectionViewDepthLabel: a depth (grade) label between two offset-elevation points of a section view (its feature).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SectionViewDepthLabel : FeatureLabel
    {
        [JsonProperty("StartPoint")] public new Point2d StartPoint { get; set; }
        [JsonProperty("EndPoint")] public new Point2d EndPoint { get; set; }

        public static ObjectId Create(ObjectId sectionViewId, Point2d startPoint, Point2d endPoint) =>
            Add(sectionViewId.Database, new SectionViewDepthLabel { FeatureId = sectionViewId, StartPoint = startPoint, EndPoint = endPoint },
                At(new Point2d((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2)));
    }
}
