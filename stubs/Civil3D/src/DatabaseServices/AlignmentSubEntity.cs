// Stand-in for Autodesk.Civil.DatabaseServices.AlignmentSubEntity and its line, arc and spiral kinds: a part of an
// alignment entity, with its stations.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract class AlignmentSubEntity
    {
        internal readonly AlignmentEntity Entity;

        internal AlignmentSubEntity(AlignmentEntity entity) { Entity = entity; }

        public double StartStation => Entity.StartStation;
        public double EndStation => Entity.EndStation;
        public abstract AlignmentSubEntityType SubEntityType { get; }

        internal Point3d MidPoint => Entity.MidPoint;
        internal ObjectId Owner => Entity.Owner;
    }

    public class AlignmentSubEntityLine : AlignmentSubEntity
    {
        internal AlignmentSubEntityLine(AlignmentEntity entity) : base(entity) { }

        public override AlignmentSubEntityType SubEntityType => AlignmentSubEntityType.Line;
        public double Direction => System.Math.Atan2(Entity.EndPoint.Y - Entity.StartPoint.Y, Entity.EndPoint.X - Entity.StartPoint.X);
    }

    public class AlignmentSubEntityArc : AlignmentSubEntity
    {
        internal AlignmentSubEntityArc(AlignmentEntity entity) : base(entity) { }

        public override AlignmentSubEntityType SubEntityType => AlignmentSubEntityType.Arc;
        public bool Clockwise => Entity.PassThroughPoint.HasValue && IsClockwise(Entity.StartPoint, Entity.PassThroughPoint.Value, Entity.EndPoint);

        internal static bool IsClockwise(Point3d a, Point3d b, Point3d c) => (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X) < 0;
    }

    public class AlignmentSubEntitySpiral : AlignmentSubEntity
    {
        internal AlignmentSubEntitySpiral(AlignmentEntity entity) : base(entity) { }

        public override AlignmentSubEntityType SubEntityType => AlignmentSubEntityType.Spiral;
        public SpiralDirectionType Direction => SpiralDirectionType.DirectionRight;
    }
}
