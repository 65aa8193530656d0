using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    // The members the kept pieces call on LevelPoint, under their names; most are other names of its fields.
    internal partial class LevelPoint
    {
        internal XYZ AsXYZ() => Coordinate();

        internal XYZ GetLocation() => Coordinate();

        internal UV Position => PointLocation;

        internal UV PlanLocation => PointLocation;

        internal double Level => Elevation;

        internal double MarkLocation => Elevation;

        internal List<PointLink> Links => ConnectedPointLinks;

        internal List<PointLink> PointLinks => ConnectedPointLinks;

        /// <summary>A link this point was made with (a stair's or ramp's end), joined to its links before the visibility map.</summary>
        internal PointLink PointLinkedTo;

        internal RevitSpatialElement SpatialElement { get => SpatialParent; set => SpatialParent = value; }

        internal bool IsInSpatialElement;

        internal bool IsTargetPoint;

        internal bool IsStartingPoint;

        internal bool IsStart { get => IsStartingPoint; set => IsStartingPoint = value; }

        internal bool IsItValidPoint = true;

        internal bool IsInBoundReplaced;

        internal bool IsOutBoundReplaced;

        internal bool IsSewerInvert;

        /// <summary>The target element this point belongs to (its id), when it is a target point.</summary>
        internal ElementId TargetId = ElementId.InvalidElementId;

        internal Element LinkedElement;

        /// <summary>The best route value to each target point (the key) found so far, and whether the point was handled for it.</summary>
        internal readonly ConcurrentDictionary<LevelPoint, PointPenaltyValue> Penalties = new ConcurrentDictionary<LevelPoint, PointPenaltyValue>();

        internal readonly ConcurrentDictionary<LevelPoint, bool> IsProceed = new ConcurrentDictionary<LevelPoint, bool>();

        /// <summary>A point made from an element's access (a door, a stair end) and kept where it is.</summary>
        internal bool IsAccessPoint() => PointLinkedTo != null || HostSpatialElement != null;

        /// <summary>The key of the grid cell (of the given size) the point falls in, per elevation.</summary>
        internal int GetGridKey(double tolerance)
            => string.Format("{0}|{1}|{2}", Math.Round(Elevation, 6), Math.Floor(PointLocation.U / tolerance), Math.Floor(PointLocation.V / tolerance)).GetHashCode();

        /// <summary>The clear height above the point: up to the top of its spatial element, or -1 when it has none.</summary>
        internal double GetChamberHeight() => SpatialParent == null ? -1.0 : SpatialParent.Height;

        /// <summary>The first point a route from here to its target passes (the point itself when it has no route).</summary>
        internal LevelPoint GetFirstSegment()
        {
            LevelPoint next = ConnectedPointLinks.Select(link => link.GetOtherPoint(this))
                .Where(other => other.Penalties.Count > 0)
                .OrderBy(other => other.Penalties.Values.Min(p => p.GetValue())).FirstOrDefault();
            return next ?? this;
        }

        /// <summary>A point inside an impassable polygon can't be walked on.</summary>
        internal void UpdateLevelPointIfInValidPoint(IEnumerable<ElementPolygon> impassablePolygons)
        {
            if (!IsTargetPoint && impassablePolygons.Any(polygon => polygon.Contains(this)))
                IsItValidPoint = false;
        }

        /// <summary>A target point inside an impassable polygon is reported (added to the list) and is no target any more.</summary>
        internal void InvalidateTargetPoints(IEnumerable<ElementPolygon> impassablePolygons, List<LevelPoint> targetPointsWithinImpassableObjects)
        {
            if (IsTargetPoint && impassablePolygons.Any(polygon => polygon.Contains(this)))
            {
                lock (targetPointsWithinImpassableObjects) targetPointsWithinImpassableObjects.Add(this);
                IsTargetPoint = false;
            }
        }

        /// <summary>Starts the route values to each target: zero at the target itself, unreached elsewhere.</summary>
        internal void PopulateDistanceToTargets(List<LevelPoint> targetPoints, double penaltyFactor)
        {
            Penalties.Clear();
            IsProceed.Clear();
            foreach (LevelPoint target in targetPoints)
            {
                PointPenaltyValue value = new PointPenaltyValue(penaltyFactor);
                if (target == this) value.Reset();
                Penalties[target] = value;
                IsProceed[target] = false;
            }
        }

        /// <summary>Spreads the route values to this target point over the linked points (shortest routes first).</summary>
        internal void UpdateDistanceToTargets(List<LevelPoint> planPoints, IEnumerable<ElementPolygon> impassablePolygons)
        {
            OFA.UpdateNetwork(this, planPoints);
        }

        /// <summary>The target point a load from here goes to: the nearest reached one that its target element accepts.</summary>
        internal LevelPoint GetTargetElementPoints(List<TargetElement> targetElements, double load, bool strict)
        {
            foreach (KeyValuePair<LevelPoint, PointPenaltyValue> pair in Penalties.Where(p => p.Value.IsReachable).OrderBy(p => p.Value.GetValue()))
            {
                TargetElement target = targetElements.FirstOrDefault(t => t.LevelPoints.Contains(pair.Key));
                if (target != null && target.AcceptsPenalty(load, pair.Value, strict))
                {
                    target.AddLoad(load);
                    return pair.Key;
                }
            }
            return null;
        }
    }

    internal partial class LoadedLevelPoint
    {
        /// <summary>A start point with its load and the most occupants its spatial element may hold (negative: no limit given).</summary>
        internal LoadedLevelPoint(LevelPoint levelPoint, double load, double maxLoad) : this(levelPoint, load)
        {
            MaxLoad = maxLoad;
        }

        internal double MaxLoad { get; }

        internal LevelPoint ParentLevelPoint() => GetLevelPoint();
    }

    internal partial class LoadedPointLink
    {
        internal PointLink GetPointLink() => GetLink();

        internal PointLink LoadedPointConnection => GetLink();

        internal int PathCode => GetLink().PathCode;
    }

    internal partial class PointPenaltyValue
    {
        internal PointPenaltyValue Extend(PointLink link) => SumWithLink(link);

        internal double GetValue() => LogicalCumulativeValue;

        internal double CumulativePenalty() => LogicalCumulativeValue;

        internal double GetLength() => Distance;

        internal bool HasAssiggnedValue() => IsReachable;
    }
}
