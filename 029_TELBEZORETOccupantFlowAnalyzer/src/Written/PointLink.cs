using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    // The names the kept pieces give PointLink's, OccupantPath's and BranchedPath's members.
    internal partial class PointLink
    {
        /// <summary>The points a path follows along this link: a plain link goes straight from one point to the other;
        /// LevelLink (stairs, ramps) gives its own.</summary>
        internal virtual List<XYZ> GetGuidePoints(bool reverse = false) => GetPoints(reverse);

        internal LevelPoint StartPoint => Point1;

        internal LevelPoint EndPoint => Point2;

        internal LevelPoint StartingPoint => Point1;

        internal LevelPoint Origin => Point1;

        internal LevelPoint Destination => Point2;

        internal double PathLength => Distance;

        internal double LengthValue => Distance;

        /// <summary>0 until the link is drawn, then 1, so a link several paths share is drawn once.</summary>
        internal int DrawStatus;

        /// <summary>Identifies the link among the segments of several paths.</summary>
        internal int PathCode => GetHashCode();

        internal LevelPoint OtherPoint(LevelPoint point) => ConnectedPoint(point);

        internal LevelPoint GetOtherPoint(LevelPoint point) => ConnectedPoint(point);

        internal bool ContainsPoint(LevelPoint point) => HasPoint(point);

        internal List<XYZ> GetPath(bool reversed) => GetPoints(reversed);
    }

    internal partial class OccupantPath
    {
        internal List<PointLink> AllLinks => PathLinks;

        internal List<PointLink> OccupantSegments => PathLinks;

        internal List<PointLink> Paths => PathLinks;

        internal LevelPoint GetFirstPoint() => StartingPoint();

        internal LevelPoint GetCurrentLevelPoint() => StartingPoint();

        internal double GetLength() => TotalLength();

        /// <summary>Paths to the same exit point share the code.</summary>
        internal int TargetPointCode => ExitPoint().GetHashCode();
    }

    internal partial class BranchedPath
    {
        internal List<LoadedPointLink> OccupantSegments => CurrentLevelPointConnections;

        internal List<LoadedPointLink> AllLinks => CurrentLevelPointConnections;

        internal LevelPoint StartPoint => StartLevelPoint;

        internal string PathTempFileName;

        internal int TargetPointCode;
    }

    internal partial class LevelPoint
    {
        internal double Z => Elevation;

        internal UV Point => PointLocation;
    }
}
