// Stand-in for Autodesk.Civil.DatabaseServices.AlignmentSpiralLabel: a label of a spiral of an alignment (its feature), at the middle of the entity.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class AlignmentSpiralLabel : FeatureLabel
    {
        public static ObjectId Create(AlignmentSpiral entity, ObjectId labelStyleId) => Create(entity.Owner, ((AlignmentEntity)entity).MidPoint, labelStyleId);

        public static ObjectId Create(AlignmentSubEntitySpiral subEntity, ObjectId labelStyleId) => Create(subEntity.Owner, subEntity.MidPoint, labelStyleId);

        private static ObjectId Create(ObjectId alignmentId, Autodesk.AutoCAD.Geometry.Point3d at, ObjectId labelStyleId) =>
            Add(alignmentId.Database, new AlignmentSpiralLabel { FeatureId = alignmentId, StyleId = labelStyleId }, at);
    }
}
