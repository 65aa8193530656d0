// Stand-in for Autodesk.Civil.DatabaseServices.TinSurfaceVertexCollection: the vertices of a TIN surface.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.DatabaseServices
{
    public class TinSurfaceVertexCollection : IEnumerable<TinSurfaceVertex>
    {
        private readonly List<TinSurfaceVertex> _vertices;

        internal TinSurfaceVertexCollection(IEnumerable<TinSurfaceVertex> vertices) { _vertices = vertices.ToList(); }

        public int Count => _vertices.Count;

        public IEnumerator<TinSurfaceVertex> GetEnumerator() => _vertices.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
