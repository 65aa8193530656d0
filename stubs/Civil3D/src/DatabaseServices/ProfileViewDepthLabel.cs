// Stand-in for Autodesk.Civil.DatabaseServices.ProfileViewDepthLabel: a depth label between two points of a profile view (its feature).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ProfileViewDepthLabel : FeatureLabel
    {
        [JsonProperty("StartPoint")] public new Point2d StartPoint { get; set; }
        [JsonProperty("EndPoint")] public new Point2d EndPoint { get; set; }

        public static ObjectId Create(ObjectId profileViewId, ObjectId labelStyleId, Point2d startPoint, Point2d endPoint) =>
            Add(profileViewId.Database, new ProfileViewDepthLabel { FeatureId = profileViewId, StyleId = labelStyleId, StartPoint = startPoint, EndPoint = endPoint },
                At(new Point2d((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2)));
    }
}
