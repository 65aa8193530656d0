/*
 * Represents one square grid cell placed at X,Y with edge length Size inside an MPolygon area. The
 * cell records how far that point lies from a border polyline, and MaxCost adds the length of the
 * cell's diagonal to that distance. A point that does not lie inside the boundary gets a Distance
 * of -1.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.C3D.Shared.Classes
{
    internal class PolyCell
    {
        private double _x;
        internal double X
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _x;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _x = value;
        }

        private double _y;
        internal double Y
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _y;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _y = value;
        }

        private double _size;
        internal double Size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _size;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _size = value;
        }

        private MPolygon _boundary;
        internal MPolygon Boundary
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _boundary;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _boundary = value;
        }

        private double _distance;
        internal double Distance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _distance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _distance = value;
        }

        private double _maxCost;
        internal double MaxCost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _maxCost;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _maxCost = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal PolyCell(Double x, Double y, Double size, Polyline border, MPolygon boundary)
        {
            this.X = x;

            this.Y = y;

            this.Size = size;

            this.Boundary = boundary;

            this.Distance = GetDistance(x, y, border);

            // Size * sqrt(2) is the diagonal of a square with side Size. For example, Size 10 and
            // Distance 5 give 5 + 14.142 = 19.142. An outside point still gets -1 plus the
            // diagonal.
            this.MaxCost = this.Distance + this.Size * Math.Sqrt(2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetDistance(Double x, Double y, Polyline border)
        {
            Point3d point = new Point3d(x, y, 0);

            // Only a point reported inside exactly one loop of the MPolygon counts. Zero loops, or
            // several, return -1 and the border is never measured.
            if (Boundary.IsPointInsideMPolygon(point, Tolerance.Global.EqualPoint).Count != 1)
                return -1;

            // With extend set to false, the closest point is taken on the polyline itself rather
            // than on its segments extended past their ends.
            Point3d p2 = border.GetClosestPointTo(point, false);

            return p2.DistanceTo(point);
        }
    }
}
