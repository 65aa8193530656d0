// Stand-in for Autodesk.Civil.DatabaseServices.StructureProfileLabel: a label of a structure (its feature) in a profile
// view.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class StructureProfileLabel : FeatureLabel
    {
        public ObjectId ProfileViewId { get; set; }

        public static ObjectId Create(ObjectId profileViewId, ObjectId structureId) =>
            Add(structureId.Database, new StructureProfileLabel { FeatureId = structureId, ProfileViewId = profileViewId }, ((Entity)profileViewId.GetObject(OpenMode.ForRead)).Bounds?.MinPoint ?? Point3d.Origin);
    }
}
