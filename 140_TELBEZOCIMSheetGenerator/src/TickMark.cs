/*
 * Models a tick mark as a point on the drawing plane with a direction, and tests and cuts geometry
 * against the line through that point across the direction. Inputs are flattened to 2D on
 * construction. IsBefore and IsOnOrAfter classify points by the sign of a projection, and every
 * GetIntersection overload ends in an intersection with the perpendicular line.
 */
using System;
using Autodesk.AutoCAD.Geometry;
namespace TELBEZO.CIM.SheetGenerator
{
	internal class TickMark
	{
		internal Point2d Location;
        internal Vector2d Direction;
        internal Vector2d Perpendicular;
        internal bool IsActive;
		internal TickMark(Point3d location, Vector3d direction)
		{
            Location = location.ToPoint2d();
            Direction = direction.ToVector2d();
            // Crossing the Z axis with the direction rotates it 90 degrees counterclockwise in the
            // plane: direction (1,0) gives perpendicular (0,1).
            Perpendicular = Vector3d.ZAxis.CrossProduct(direction).ToVector2d();
            IsActive = true;
        }
        internal bool IsBefore(Point2d point)
        {
            if (IsActive)
            {
                // A point is before when its offset from Location projects negatively on Direction
                // beyond the 1e-8 tolerance. With the tick at the origin and direction (1,0),
                // point (-1,5) projects to -1, so it is before. Points on the perpendicular line
                // are not before. An inactive tick never reports a point as before, so IsOnOrAfter
                // is true for every point.
                return Location.GetVectorTo(point).DotProduct(Direction) < -1e-8;
            }
            return false;
        }
        internal bool IsOnOrAfter(Point2d point)
        {
            return !(this.IsBefore(point));
        }
        internal Point2d GetIntersection(Point2d start, Point2d end)
        {
            Line2d c = new Line2d(start, end);
            return this.GetIntersection(c);
        }
        internal Point2d GetIntersection(Line2d line)
        {
            Line2d lineTangentAtTicMark = this.GetPerpendicularLine();
            // Line2d is unbounded, so the segment ends only fix the line; a parallel or coincident
            // line yields no single point and throws.
            Point2d[] intersectionPointArray = line.IntersectWith(lineTangentAtTicMark);
            if (intersectionPointArray != null && intersectionPointArray.Length == 1)
            {
                return intersectionPointArray[0];
            }
            else
            {
                throw new InvalidOperationException();
            }
        }
        internal Point2d GetIntersection(TickMark other)
        {
            return this.GetIntersection(other.GetPerpendicularLine());
        }
        internal Line2d GetPerpendicularLine()
        {
            return new Line2d(Location, Location.Add(Perpendicular));
        }
	}
}
