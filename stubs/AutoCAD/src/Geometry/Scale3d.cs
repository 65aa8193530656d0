// Stand-in for Autodesk.AutoCAD.Geometry.Scale3d (AutoCAD geometry library): scale factors along X, Y and Z.
namespace Autodesk.AutoCAD.Geometry
{
    public struct Scale3d
    {
        public Scale3d(double factor) : this(factor, factor, factor) { }
        public Scale3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static Scale3d operator *(Scale3d s, double f) => new Scale3d(s.X * f, s.Y * f, s.Z * f);
        public static Scale3d operator *(double f, Scale3d s) => s * f;
        public static Scale3d operator *(Scale3d a, Scale3d b) => new Scale3d(a.X * b.X, a.Y * b.Y, a.Z * b.Z);

        public override string ToString() => $"({X},{Y},{Z})";
    }
}
