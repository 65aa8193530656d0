// Stand-in for Autodesk.Civil.DatabaseServices.Alignment (members PipeDesigner calls): the station and offset of a point,
// measured to the nearest point of the alignment's plan (offsets right of it positive).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Alignment
    {
        public void StationOffset(double easting, double northing, ref double station, ref double offset)
        {
            if (Vertices.Count < 2) throw new CivilException("The alignment has no length.");
            double best = double.MaxValue, along = 0;
            for (int i = 1; i < Vertices.Count; i++)
            {
                Point3d a = Vertices[i - 1], b = Vertices[i];
                double dx = b.X - a.X, dy = b.Y - a.Y, length = System.Math.Sqrt(dx * dx + dy * dy);
                double t = length == 0 ? 0 : System.Math.Max(0, System.Math.Min(length, ((easting - a.X) * dx + (northing - a.Y) * dy) / length));
                double px = a.X + (length == 0 ? 0 : dx / length * t), py = a.Y + (length == 0 ? 0 : dy / length * t);
                double d = System.Math.Sqrt((easting - px) * (easting - px) + (northing - py) * (northing - py));
                if (d < best)
                {
                    best = d;
                    station = StartingStation + along + t;
                    offset = (dx * (northing - a.Y) - dy * (easting - a.X)) > 0 ? -d : d;
                }
                along += length;
            }
        }
    }
}
