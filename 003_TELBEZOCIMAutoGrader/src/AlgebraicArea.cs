using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// This is class to calculate Algebraic area of Autocad objects.
    /// </summary>
    public static class AlgebraicArea
    {
        /// <summary>
        /// It calculates Algebraic area of 3 points.
        /// </summary>
        /// <param name="pt1">First point</param>
        /// <param name="pt2">Second point</param>
        /// <param name="pt3">Third point</param>
        /// <returns>Algebraic area</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double GetPointArea(Point2d pt1, Point2d pt2, Point2d pt3)
        {
            // Half the cross product of (pt2-pt1) and (pt3-pt1): positive when the points run
            // counter-clockwise. Example: (0,0),(1,0),(0,1) gives 0.5.
            return ((pt2.X - pt1.X) * (pt3.Y - pt1.Y) - (pt3.X - pt1.X) * (pt2.Y - pt1.Y)) / 2;
        }

        /// <summary>
        /// It calculates Algebraic area of arc object.
        /// </summary>
        /// <param name="arc">Arc object.</param>
        /// <returns>Algebraic area.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double GetArcArea(this CircularArc2d arc)
        {
            var radSq = arc.Radius * arc.Radius;
            // The swept angle is taken in the arc's own direction so it stays positive for both
            // orientations.
            var angle = arc.IsClockWise ? arc.StartAngle - arc.EndAngle : arc.EndAngle - arc.StartAngle;
            // Circular segment area r²(θ - sin θ)/2 between the chord and the arc. Example: r=1,
            // θ=π gives π/2, a half disc.
            return radSq * (angle - Math.Sin(angle)) / 2;
        }


        /// <summary>
        /// It calculates Algebraic area of polyline. Segment of polyline can have both line and arc object.
        /// </summary>
        /// <param name="polyline">Polyline object.</param>
        /// <returns>Algebraic area.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double GetPolyArea(this Polyline polyline)
        {
            double area = 0.0;
            // Index of the last vertex; the fan below uses vertices 1..cnt against vertex 0.
            var cnt = polyline.NumberOfVertices - 1;
            var firstPoint = polyline.GetPoint2dAt(0);
            // The first segment's chord runs from vertex 0, so it adds no fan triangle, only its
            // arc bulge.
            if (polyline.GetBulgeAt(0) != 0)
            {
                area += polyline.GetArcSegment2dAt(0).GetArcArea();
            }
            // Triangles fanned from the first vertex sum to the signed area of the straight-edged
            // outline.
            for (int i = 1; i < cnt; i++)
            {
                area += GetPointArea(firstPoint, polyline.GetPoint2dAt(i), polyline.GetPoint2dAt(i + 1));
                if (polyline.GetBulgeAt(i) != 0)
                {
                    area += polyline.GetArcSegment2dAt(i).GetArcArea();
                }

            }
            // The segment from the last vertex back to the first exists only on a closed polyline;
            // its chord lies on the fan's edge, so only its bulge counts.
            if (polyline.GetBulgeAt(cnt) != 0 && polyline.Closed)
            {
                area += polyline.GetArcSegment2dAt(cnt).GetArcArea();
            }

            return area;

        }
    }
    
}
