// Stand-in for Revit's Autodesk.Revit.DB.Mesh: a triangulated surface: its vertices.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class Mesh
    {
        internal Mesh(IList<XYZ> vertices) { Vertices = vertices; }

        public IList<XYZ> Vertices { get; }
    }
}
