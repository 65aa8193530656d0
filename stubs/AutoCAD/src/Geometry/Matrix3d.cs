// Stand-in for Autodesk.AutoCAD.Geometry.Matrix3d (AutoCAD geometry library): a 4x4 affine matrix.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Matrix3d
    {
        private double[] _m;

        private Matrix3d(double[] m) { _m = m; }

        private double[] M => _m ?? (_m = new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });

        public static Matrix3d Identity => new Matrix3d(null);

        public double this[int row, int col] => M[row * 4 + col];

        public static Matrix3d Displacement(Vector3d v) =>
            new Matrix3d(new double[] { 1, 0, 0, v.X, 0, 1, 0, v.Y, 0, 0, 1, v.Z, 0, 0, 0, 1 });

        public static Matrix3d Scaling(double f, Point3d c) =>
            new Matrix3d(new double[] { f, 0, 0, c.X * (1 - f), 0, f, 0, c.Y * (1 - f), 0, 0, f, c.Z * (1 - f), 0, 0, 0, 1 });

        /// <summary>Rotation about an axis through center (only the axis direction's normal is used).</summary>
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            var a = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            var r = new double[]
            {
                t * a.X * a.X + c, t * a.X * a.Y - s * a.Z, t * a.X * a.Z + s * a.Y, 0,
                t * a.X * a.Y + s * a.Z, t * a.Y * a.Y + c, t * a.Y * a.Z - s * a.X, 0,
                t * a.X * a.Z - s * a.Y, t * a.Y * a.Z + s * a.X, t * a.Z * a.Z + c, 0,
                0, 0, 0, 1
            };
            var m = new Matrix3d(r);
            return Displacement(center.GetAsVector()) * m * Displacement(-center.GetAsVector());
        }

        public static Matrix3d WorldToPlane(Vector3d normal) => Identity;
        public static Matrix3d PlaneToWorld(Vector3d normal) => Identity;

        public Matrix3d Inverse()
        {
            // Affine inverse: transpose-inverse of the 3x3 part, then the translation.
            var a = M;
            double det = a[0] * (a[5] * a[10] - a[6] * a[9]) - a[1] * (a[4] * a[10] - a[6] * a[8]) + a[2] * (a[4] * a[9] - a[5] * a[8]);
            var i = new double[16];
            i[0] = (a[5] * a[10] - a[6] * a[9]) / det; i[1] = (a[2] * a[9] - a[1] * a[10]) / det; i[2] = (a[1] * a[6] - a[2] * a[5]) / det;
            i[4] = (a[6] * a[8] - a[4] * a[10]) / det; i[5] = (a[0] * a[10] - a[2] * a[8]) / det; i[6] = (a[2] * a[4] - a[0] * a[6]) / det;
            i[8] = (a[4] * a[9] - a[5] * a[8]) / det; i[9] = (a[1] * a[8] - a[0] * a[9]) / det; i[10] = (a[0] * a[5] - a[1] * a[4]) / det;
            i[3] = -(i[0] * a[3] + i[1] * a[7] + i[2] * a[11]);
            i[7] = -(i[4] * a[3] + i[5] * a[7] + i[6] * a[11]);
            i[11] = -(i[8] * a[3] + i[9] * a[7] + i[10] * a[11]);
            i[15] = 1;
            return new Matrix3d(i);
        }

        public static Matrix3d operator *(Matrix3d x, Matrix3d y)
        {
            var a = x.M; var b = y.M; var r = new double[16];
            for (int row = 0; row < 4; row++)
                for (int col = 0; col < 4; col++)
                    for (int k = 0; k < 4; k++)
                        r[row * 4 + col] += a[row * 4 + k] * b[k * 4 + col];
            return new Matrix3d(r);
        }

        public Matrix3d PreMultiplyBy(Matrix3d left) => left * this;
        public Matrix3d PostMultiplyBy(Matrix3d right) => this * right;

        internal Point3d Transform(Point3d p)
        {
            var a = M;
            return new Point3d(a[0] * p.X + a[1] * p.Y + a[2] * p.Z + a[3],
                               a[4] * p.X + a[5] * p.Y + a[6] * p.Z + a[7],
                               a[8] * p.X + a[9] * p.Y + a[10] * p.Z + a[11]);
        }

        internal Vector3d Transform(Vector3d v)
        {
            var a = M;
            return new Vector3d(a[0] * v.X + a[1] * v.Y + a[2] * v.Z,
                                a[4] * v.X + a[5] * v.Y + a[6] * v.Z,
                                a[8] * v.X + a[9] * v.Y + a[10] * v.Z);
        }
    }
}
