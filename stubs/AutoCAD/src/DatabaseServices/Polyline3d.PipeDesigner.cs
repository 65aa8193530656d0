// Stand-in for Autodesk.AutoCAD.DatabaseServices.Polyline3d (members PipeDesigner calls): the point at a parameter (the
// distance along the polyline from its start).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline3d
    {
        public Point3d GetPointAtParameter(double value)
        {
            var v = Positions();
            for (int i = 1; i < v.Count; i++)
            {
                double length = v[i - 1].DistanceTo(v[i]);
                if (value <= length || i == v.Count - 1)
                    return length == 0 ? v[i] : v[i - 1] + (v[i] - v[i - 1]) * (value / length);
                value -= length;
            }
            return v.Count > 0 ? v[0] : Point3d.Origin;
        }
    }
}
