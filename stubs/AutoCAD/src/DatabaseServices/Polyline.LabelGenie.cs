// Stand-in for Autodesk.AutoCAD.DatabaseServices.Polyline: moving a vertex, the parameter at a distance along the
// straight segments (LabelGenie).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline
    {
        public void SetPointAt(int index, Point2d point)
        {
            Db?.Touch(this);
            Points[index] = point;
        }

        /// <summary>Vertex i is at parameter i; a distance between two vertices falls between their parameters.</summary>
        public double GetParameterAtDistance(double distance)
        {
            int segments = IsClosed ? Points.Count : Points.Count - 1;
            for (int i = 0; i < segments; i++)
            {
                double length = Points[i].GetDistanceTo(Points[(i + 1) % Points.Count]);
                if (distance <= length) return i + (length == 0 ? 0 : distance / length);
                distance -= length;
            }
            return System.Math.Max(0, segments);
        }
    }
}
