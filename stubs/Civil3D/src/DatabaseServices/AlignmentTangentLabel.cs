// Stand-in for Autodesk.Civil.DatabaseServices.AlignmentTangentLabel: a label of a tangent (line) of an alignment (its feature), at the middle of the entity.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class AlignmentTangentLabel : FeatureLabel
    {
        public static ObjectId Create(AlignmentLine entity, ObjectId labelStyleId) => Create(entity.Owner, ((AlignmentEntity)entity).MidPoint, labelStyleId);

        public static ObjectId Create(AlignmentSubEntityLine subEntity, ObjectId labelStyleId) => Create(subEntity.Owner, subEntity.MidPoint, labelStyleId);

        private static ObjectId Create(ObjectId alignmentId, Autodesk.AutoCAD.Geometry.Point3d at, ObjectId labelStyleId) =>
            Add(alignmentId.Database, new AlignmentTangentLabel { FeatureId = alignmentId, StyleId = labelStyleId }, at);
    }
}
