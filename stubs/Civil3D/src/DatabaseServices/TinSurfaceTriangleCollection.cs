// Stand-in for Autodesk.Civil.DatabaseServices.TinSurfaceTriangleCollection: the triangles of a TIN surface.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.DatabaseServices
{
    public class TinSurfaceTriangleCollection : IEnumerable<TinSurfaceTriangle>
    {
        private readonly List<TinSurfaceTriangle> _triangles;

        internal TinSurfaceTriangleCollection(IEnumerable<TinSurfaceTriangle> triangles) { _triangles = triangles.ToList(); }

        public int Count => _triangles.Count;

        public IEnumerator<TinSurfaceTriangle> GetEnumerator() => _triangles.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
