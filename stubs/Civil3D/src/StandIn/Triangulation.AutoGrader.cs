// Part of the Civil 3D stand-in's triangulation (Triangulation.cs): the corners of each triangle.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.StandIn
{
    internal sealed partial class Triangulation
    {
        internal IEnumerable<Point3d[]> Corners() => _triangles.Select(t => new[] { _points[t[0]], _points[t[1]], _points[t[2]] });
    }
}
