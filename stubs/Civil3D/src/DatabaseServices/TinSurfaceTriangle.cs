// Stand-in for Autodesk.Civil.DatabaseServices.TinSurfaceTriangle: a triangle of a TIN surface, by its three vertices.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class TinSurfaceTriangle
    {
        internal TinSurfaceTriangle(Point3d[] corners)
        {
            Vertex1 = new TinSurfaceVertex(corners[0]);
            Vertex2 = new TinSurfaceVertex(corners[1]);
            Vertex3 = new TinSurfaceVertex(corners[2]);
        }

        public TinSurfaceVertex Vertex1 { get; }

        public TinSurfaceVertex Vertex2 { get; }

        public TinSurfaceVertex Vertex3 { get; }
    }
}
