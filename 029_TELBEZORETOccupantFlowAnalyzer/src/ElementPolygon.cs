/*
 * Represents a flat outline at one elevation, with a vertex-average center and a radius measured
 * to the first vertex, and tests points and segments against it in plan.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	internal partial class ElementPolygon
	{
		internal double Elevation;

		internal List<UV> Points;

		internal UV Center;

		internal double Radius;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ElementPolygon(double elevation, List<UV> points)
		{
			Elevation = elevation;
			Points = points;
			Center = UV.Zero;
			points.ForEach(delegate(UV uv)
			{
				Center += uv;
			});
			// E.g. the vertices (0,0), (2,0), (2,2), (0,2) sum to (4,4), so Center is (1,1) and
			// Radius is √2 ≈ 1.41.
			Center /= points.Count;
			Radius = Center.DistanceTo(points.First());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool Contains(LevelPoint point)
		{
			// The elevation must match before the 2D containment test runs.
			if (!OFA.AreAlmostEqual(Elevation, point.Elevation))
			{
				return false;
			}
			if (!PolygonFunctions.IsPointInPolygon(Points, point.PointLocation))
			{
				return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool Intersects(LevelPoint start, LevelPoint end)
		{
			// Only consecutive vertex pairs are tested, so the closing edge is covered only if the
			// last point repeats the first.
			for (int i = 1; i < Points.Count; i++)
			{
				if (OFA.DoLinesCross(start.PointLocation, end.PointLocation, Points[i - 1], Points[i]))
				{
					return true;
				}
			}
			return false;
		}
	}
}
