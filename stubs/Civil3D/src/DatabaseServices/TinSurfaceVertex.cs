// Stand-in for Autodesk.Civil.DatabaseServices.TinSurfaceVertex: a vertex of a TIN surface.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class TinSurfaceVertex
    {
        internal TinSurfaceVertex(Point3d location) { Location = location; }

        public Point3d Location { get; }
    }
}
