// Stand-in for Revit's Autodesk.Revit.DB.GeometryElement (members the dashboard DAL calls): the box around its curves'
// end points (none when it holds no curve).
using System;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class GeometryElement
    {
        public BoundingBoxXYZ GetBoundingBox()
        {
            XYZ[] points = objects.OfType<Curve>().SelectMany(c => new[] { c.GetEndPoint(0), c.GetEndPoint(1) }).ToArray();
            if (points.Length == 0) return null;
            return new BoundingBoxXYZ
            {
                Min = new XYZ(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
                Max = new XYZ(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z))
            };
        }
    }
}
