using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    /// <summary>
    /// An exit (a target element) with the points occupants reach it at: the occupants it may take (its max flow,
    /// checked only when max-flow loads are observed), the flow factor, the load the paths bring it and the longest
    /// of those paths.
    /// </summary>
    internal partial class TargetElement
    {
        private readonly object loadLock = new object();
        private double occupantLoad;
        private OccupantPath travelPath;

        internal TargetElement(Element element, List<LevelPoint> levelPoints, double flowFactor, double maxFlow, bool observeMaxFlow)
        {
            Element = element;
            LevelPoints = levelPoints;
            FlowFactor = flowFactor;
            MaxFlow = maxFlow;
            ObserveMaxFlow = observeMaxFlow;
            foreach (LevelPoint point in levelPoints)
            {
                point.IsTargetPoint = true;
                point.TargetId = element.Id;
            }
        }

        internal Element Element { get; }

        internal List<LevelPoint> LevelPoints { get; }

        internal List<LevelPoint> GetTargetPoints => LevelPoints;

        internal double FlowFactor { get; }

        internal double MaxFlow { get; }

        internal bool ObserveMaxFlow { get; }

        internal ElementId TargetId => Element.Id;

        internal ElementId GetElementId() => Element.Id;

        internal double GetOccupantLoad() { lock (loadLock) return occupantLoad; }

        /// <summary>The occupants the exit may take: its max flow.</summary>
        internal double GetEgressCapacity() => MaxFlow;

        internal double GetOccupants() => GetEgressCapacity();

        /// <summary>The height of the exit's bottom (its box's lowest point; 0 when it has no box).</summary>
        internal double GetInvertElevation() => Element.get_BoundingBox(null)?.Min.Z ?? 0.0;

        internal OccupantPath GetTravelPath() => travelPath ?? new OccupantPath(LevelPoints.FirstOrDefault(), LevelPoints.FirstOrDefault(), 0.0);

        /// <summary>A path of occupants to this exit: its load is added, and the longest path is kept as the travel path.</summary>
        internal void AddPath(OccupantPath path)
        {
            lock (loadLock)
            {
                occupantLoad += path.Load;
                if (travelPath == null || path.GetLength() > travelPath.GetLength()) travelPath = path;
            }
        }

        internal void AddLoad(double load) { lock (loadLock) occupantLoad += load; }

        /// <summary>Whether a load may still go to this exit: always, unless max-flow loads are observed strictly and it would exceed the max flow.</summary>
        internal bool AcceptsPenalty(double load, PointPenaltyValue value, bool strict)
            => value.IsReachable && (!strict || !ObserveMaxFlow || GetOccupantLoad() + load <= MaxFlow);

        public override string ToString() => RevitElement.GetDisplayName(Element);
    }
}
