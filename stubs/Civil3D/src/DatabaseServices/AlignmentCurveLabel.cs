// Stand-in for Autodesk.Civil.DatabaseServices.AlignmentCurveLabel: a label of a curve (arc) of an alignment (its feature), at the middle of the entity.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class AlignmentCurveLabel : FeatureLabel
    {
        public static ObjectId Create(AlignmentArc entity, ObjectId labelStyleId) => Create(entity.Owner, ((AlignmentEntity)entity).MidPoint, labelStyleId);

        public static ObjectId Create(AlignmentSubEntityArc subEntity, ObjectId labelStyleId) => Create(subEntity.Owner, subEntity.MidPoint, labelStyleId);

        private static ObjectId Create(ObjectId alignmentId, Autodesk.AutoCAD.Geometry.Point3d at, ObjectId labelStyleId) =>
            Add(alignmentId.Database, new AlignmentCurveLabel { FeatureId = alignmentId, StyleId = labelStyleId }, at);
    }
}
