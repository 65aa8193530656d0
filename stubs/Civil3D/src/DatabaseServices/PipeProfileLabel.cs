// Stand-in for Autodesk.Civil.DatabaseServices.PipeProfileLabel: a label of a pipe (its feature) in a profile view.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class PipeProfileLabel : FeatureLabel
    {
        public ObjectId ProfileViewId { get; set; }

        public static ObjectId Create(ObjectId pipeId, ObjectId profileViewId) =>
            Add(pipeId.Database, new PipeProfileLabel { FeatureId = pipeId, ProfileViewId = profileViewId }, ((Entity)profileViewId.GetObject(OpenMode.ForRead)).Bounds?.MinPoint ?? Point3d.Origin);
    }
}
