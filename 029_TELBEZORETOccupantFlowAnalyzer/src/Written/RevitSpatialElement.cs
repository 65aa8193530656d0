using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    /// <summary>
    /// A room, area or space of the analysis: its level, floor elevation, boundary loops in plan (the first the outer
    /// one) and the most occupants it may hold. Its centre is the start point of its occupants' paths.
    /// </summary>
    internal partial class RevitSpatialElement
    {
        private readonly List<List<UV>> loops;
        private LevelPoint centerPoint;

        internal RevitSpatialElement(SpatialElement spatialElement)
            : this(spatialElement.Id, spatialElement.Level, spatialElement.BaseOffset,
                  spatialElement.GetBoundarySegments(OFA.GetSpatialElementBoundaryOptions()), RevitElement.GetDisplayName(spatialElement), null,
                  OFA.GetParameterAsDouble(spatialElement, OFAStrings.OccupancyParamNameMaxFlow, true, false))
        {
            SpatialElement = spatialElement;
            Area = spatialElement.Area;
        }

        internal RevitSpatialElement(ElementId id, Level level, double baseOffset, IList<IList<BoundarySegment>> boundary, string name, UV point, double maxCapacity)
        {
            Id = id;
            LevelId = level?.Id ?? ElementId.InvalidElementId;
            Level = (level?.ProjectElevation ?? 0.0) + baseOffset;
            Name = name;
            UiMaxCapacity = maxCapacity;
            loops = boundary.Select(loop => loop.Select(segment => OFA.ToUV(segment.GetCurve().GetEndPoint(0))).ToList()).Where(loop => loop.Count > 2).ToList();
            Area = loops.Count == 0 ? 0.0 : Math.Abs(SignedArea(loops[0])) - loops.Skip(1).Sum(loop => Math.Abs(SignedArea(loop)));
            Location = point ?? (loops.Count == 0 ? UV.Zero : Centroid(loops[0]));
        }

        internal ElementId Id { get; }

        internal SpatialElement SpatialElement { get; }

        internal ElementId LevelId { get; }

        /// <summary>The elevation of the element's floor.</summary>
        internal double Level { get; }

        internal string Name { get; }

        internal double Area { get; }

        internal UV Location { get; }

        /// <summary>The most occupants the element may hold, from its max-flow parameter (0 when it has none).</summary>
        internal double UiMaxCapacity { get; }

        /// <summary>The clear height of the element (its level's height; 10 feet when unknown).</summary>
        internal double Height => (SpatialElement?.Level != null ? OFA.GetAllLevels(SpatialElement.Document).FirstOrDefault(l => l.Id == SpatialElement.LevelId)?.UpperElevation - Level : null) ?? 10.0;

        internal IReadOnlyList<List<UV>> Loops => loops;

        /// <summary>Inside the outer loop and outside the inner ones.</summary>
        internal bool ContainsPoint(UV point)
            => loops.Count > 0 && PolygonFunctions.IsPointInPolygon(loops[0], point) && !loops.Skip(1).Any(loop => PolygonFunctions.IsPointInPolygon(loop, point));

        internal bool Contains(LevelPoint point) => OFA.AreAlmostEqual(point.Elevation, Level, 1E-06) && ContainsPoint(point.PointLocation);

        /// <summary>The points the element is sampled from: the corners of its boundary, and its centre.</summary>
        internal IEnumerable<LevelPoint> GetPoints()
            => loops.SelectMany(loop => loop).Select(uv => new LevelPoint(Level, uv) { SpatialParent = this }).Concat(new[] { (LevelPoint)this });

        public override string ToString() => Name;

        /// <summary>The start point of the element's occupants: its centre, made once.</summary>
        public static implicit operator LevelPoint(RevitSpatialElement element)
        {
            if (element.centerPoint == null)
                element.centerPoint = new LevelPoint(element.Level, element.Location) { SpatialParent = element, IsStartingPoint = true, IsInSpatialElement = true };
            return element.centerPoint;
        }

        internal static string GetDisplayName(SpatialElement spatialElement)
            => string.IsNullOrEmpty(spatialElement.Number) ? spatialElement.Name : spatialElement.Number + " " + spatialElement.Name;

        /// <summary>The element's start point among the plan points, or else the first point that lies in it.</summary>
        internal static LevelPoint GetLevelPointOfSpatialElement(RevitSpatialElement spatialElement, List<LevelPoint> planPoints)
        {
            LevelPoint center = spatialElement;
            return planPoints.Contains(center) ? center : planPoints.FirstOrDefault(point => point.SpatialParent == spatialElement);
        }

        private static double SignedArea(List<UV> loop)
        {
            double area = 0;
            for (int i = 0; i < loop.Count; i++)
                area += loop[i].U * loop[(i + 1) % loop.Count].V - loop[(i + 1) % loop.Count].U * loop[i].V;
            return area / 2;
        }

        private static UV Centroid(List<UV> loop)
        {
            double a = SignedArea(loop);
            if (Math.Abs(a) < 1e-9) return new UV(loop.Average(p => p.U), loop.Average(p => p.V));
            double cu = 0, cv = 0;
            for (int i = 0; i < loop.Count; i++)
            {
                UV p = loop[i], q = loop[(i + 1) % loop.Count];
                double cross = p.U * q.V - q.U * p.V;
                cu += (p.U + q.U) * cross;
                cv += (p.V + q.V) * cross;
            }
            return new UV(cu / (6 * a), cv / (6 * a));
        }
    }

    internal static partial class SelectionHelpers
    {
        /// <summary>The analysis' spatial element of a Revit one; none for an unplaced or unbounded one.</summary>
        internal static RevitSpatialElement ConvertSpatialElement(SpatialElement spatialElement)
        {
            if (spatialElement == null || spatialElement.Level == null) return null;
            RevitSpatialElement element = new RevitSpatialElement(spatialElement);
            return element.Loops.Count == 0 ? null : element;
        }
    }
}
