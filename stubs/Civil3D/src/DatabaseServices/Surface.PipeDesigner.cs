// Stand-in for Autodesk.Civil.DatabaseServices.Surface (members PipeDesigner calls): the ground elevation at a point,
// on the Delaunay triangle of the surface's points that holds it.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Surface
    {
        /// <summary>Throws when the point lies outside the surface.</summary>
        public double FindElevationAtXY(double x, double y)
        {
            int n = Points.Count;
            for (int i = 0; i < n; i++)
                for (int j = i + 1; j < n; j++)
                    for (int k = j + 1; k < n; k++)
                    {
                        Point3d a = Points[i], b = Points[j], c = Points[k];
                        double area = (b.X - a.X) * (c.Y - a.Y) - (c.X - a.X) * (b.Y - a.Y);
                        if (System.Math.Abs(area) < 1e-12) continue;
                        double u = ((b.X - x) * (c.Y - y) - (c.X - x) * (b.Y - y)) / area;
                        double v = ((c.X - x) * (a.Y - y) - (a.X - x) * (c.Y - y)) / area;
                        double w = 1 - u - v;
                        if (u < -1e-9 || v < -1e-9 || w < -1e-9 || !IsDelaunay(a, b, c, area)) continue;
                        return u * a.Z + v * b.Z + w * c.Z;
                    }
            throw new PointNotOnEntityException("The point is not on the surface.");
        }

        /// <summary>No other point of the surface lies inside the triangle's circumcircle.</summary>
        private bool IsDelaunay(Point3d a, Point3d b, Point3d c, double area)
        {
            foreach (Point3d p in Points)
            {
                double ax = a.X - p.X, ay = a.Y - p.Y, bx = b.X - p.X, by = b.Y - p.Y, cx = c.X - p.X, cy = c.Y - p.Y;
                double det = (ax * ax + ay * ay) * (bx * cy - cx * by) - (bx * bx + by * by) * (ax * cy - cx * ay) + (cx * cx + cy * cy) * (ax * by - bx * ay);
                if ((area > 0 ? det : -det) > 1e-9) return false;
            }
            return true;
        }
    }
}
