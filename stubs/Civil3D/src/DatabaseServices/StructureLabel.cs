// Stand-in for Autodesk.Civil.DatabaseServices.StructureLabel: a plan label of a structure (its feature).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class StructureLabel : FeatureLabel
    {
        public static ObjectId Create(ObjectId structureId)
        {
            var structure = (Structure)structureId.GetObject(OpenMode.ForRead);
            return Add(structureId.Database, new StructureLabel { FeatureId = structureId }, structure.Position);
        }
    }
}
