using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal partial class PointLink
    {
        /// <summary>The points a path follows along this link: a plain link goes straight from one point to the other;
        /// LevelLink (stairs, ramps) gives its own.</summary>
        internal virtual List<XYZ> GetGuidePoints(bool reverse = false)
        {
            List<XYZ> points = new List<XYZ> { Point1.Coordinate(), Point2.Coordinate() };
            if (reverse) points.Reverse();
            return points;
        }
    }
}
