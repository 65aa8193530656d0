// Stand-in for Autodesk.AutoCAD.Geometry.Matrix2d: a 3x3 affine matrix of the plane.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Matrix2d
    {
        private double[] _m;
        private Matrix2d(double[] m) { _m = m; }
        private double[] M => _m ?? (_m = new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 });

        public static Matrix2d Identity => new Matrix2d(null);

        public static Matrix2d Rotation(double angle, Point2d center)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            return new Matrix2d(new[] { c, -s, center.X - c * center.X + s * center.Y, s, c, center.Y - s * center.X - c * center.Y, 0, 0, 1 });
        }

        public static Matrix2d Displacement(Vector2d v) => new Matrix2d(new[] { 1, 0, v.X, 0, 1, v.Y, 0, 0, 1 });

        internal Point2d Transform(Point2d p) => new Point2d(M[0] * p.X + M[1] * p.Y + M[2], M[3] * p.X + M[4] * p.Y + M[5]);
    }
}
