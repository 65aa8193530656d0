// Stand-in for Autodesk.Civil.DatabaseServices.AlignmentEntityCollection: an alignment's fixed lines and arcs, in
// order along it. An entity added after another comes right after it; the alignment's plan (its vertices, an arc's
// at most a degree apart, on the ground plane) is made again from the entities after each one is added.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class AlignmentEntityCollection
    {
        private readonly Alignment _alignment;

        internal AlignmentEntityCollection(Alignment alignment) { _alignment = alignment; }

        public int Count => _alignment.EntityList.Count;

        public AlignmentEntity AddFixedLine(Point3d startPoint, Point3d endPoint) => Add(_alignment.EntityList.Count, startPoint, endPoint, null);

        public AlignmentEntity AddFixedLine(int previousEntityId, Point3d startPoint, Point3d endPoint) =>
            Add(After(previousEntityId), startPoint, endPoint, null);

        /// <summary>The arc from the start through the middle point to the end; three points on one line make none.</summary>
        public AlignmentEntity AddFixedCurve(int previousEntityId, Point3d startPoint, Point3d middlePoint, Point3d endPoint)
        {
            Center(startPoint, middlePoint, endPoint);
            return Add(After(previousEntityId), startPoint, endPoint, middlePoint);
        }

        /// <summary>Where an entity added after this one goes: at the end for 0, right after the entity otherwise.</summary>
        private int After(int previousEntityId)
        {
            if (previousEntityId == 0) return _alignment.EntityList.Count;
            int index = _alignment.EntityList.FindIndex(e => e.EntityId == previousEntityId);
            if (index < 0) throw new ArgumentException("The alignment has no entity " + previousEntityId + ".");
            return index + 1;
        }

        private AlignmentEntity Add(int index, Point3d start, Point3d end, Point3d? through)
        {
            if (Flat(start).IsEqualTo(Flat(end))) throw new ArgumentException("An alignment entity needs two different ends.");
            _alignment.Database?.Touch(_alignment);
            var entity = new AlignmentEntity
            {
                EntityId = _alignment.EntityList.Select(e => e.EntityId).DefaultIfEmpty(0).Max() + 1,
                StartPoint = Flat(start),
                EndPoint = Flat(end),
                PassThroughPoint = through.HasValue ? Flat(through.Value) : (Point3d?)null
            };
            _alignment.EntityList.Insert(index, entity);
            _alignment.Vertices = Plan(_alignment.EntityList);
            return entity;
        }

        private static Point3d Flat(Point3d p) => new Point3d(p.X, p.Y, 0);

        private static Point3d Center(Point3d a, Point3d b, Point3d c)
        {
            double d = 2 * (a.X * (b.Y - c.Y) + b.X * (c.Y - a.Y) + c.X * (a.Y - b.Y));
            double size = Math.Max(Flat(a).DistanceTo(Flat(b)), Flat(b).DistanceTo(Flat(c)));
            if (Math.Abs(d) <= 1e-9 * size * size) throw new ArgumentException("The three points of the arc are on one line.");
            double a2 = a.X * a.X + a.Y * a.Y, b2 = b.X * b.X + b.Y * b.Y, c2 = c.X * c.X + c.Y * c.Y;
            return new Point3d((a2 * (b.Y - c.Y) + b2 * (c.Y - a.Y) + c2 * (a.Y - b.Y)) / d, (a2 * (c.X - b.X) + b2 * (a.X - c.X) + c2 * (b.X - a.X)) / d, 0);
        }

        private static List<Point3d> Plan(IEnumerable<AlignmentEntity> entities)
        {
            var plan = new List<Point3d>();
            foreach (var e in entities)
            {
                if (plan.Count == 0 || !plan[plan.Count - 1].IsEqualTo(e.StartPoint)) plan.Add(e.StartPoint);
                if (e.PassThroughPoint.HasValue) plan.AddRange(ArcPoints(e.StartPoint, e.PassThroughPoint.Value, e.EndPoint));
                plan.Add(e.EndPoint);
            }
            return plan;
        }

        /// <summary>The points of the arc between its ends, at most a degree apart.</summary>
        private static IEnumerable<Point3d> ArcPoints(Point3d start, Point3d through, Point3d end)
        {
            Point3d center = Center(start, through, end);
            double Angle(Point3d p) => Math.Atan2(p.Y - center.Y, p.X - center.X);
            double Ccw(double from, double to) { double s = to - from; while (s < 0) s += 2 * Math.PI; return s; }
            double a0 = Angle(start), toThrough = Ccw(a0, Angle(through)), toEnd = Ccw(a0, Angle(end));
            double sweep = toThrough < toEnd ? toEnd : toEnd - 2 * Math.PI;
            double radius = center.DistanceTo(start);
            int steps = (int)Math.Ceiling(Math.Abs(sweep) / (Math.PI / 180));
            for (int i = 1; i < steps; i++)
            {
                double angle = a0 + sweep * i / steps;
                yield return new Point3d(center.X + radius * Math.Cos(angle), center.Y + radius * Math.Sin(angle), 0);
            }
        }
    }
}
