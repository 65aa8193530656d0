// Stand-in for Revit's Autodesk.Revit.DB.Face (members InvisibilityAdvisor calls): the face as a mesh of its edge points.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public abstract partial class Face
    {
        public Mesh Triangulate(double levelOfDetail) => new Mesh(MeshVertices());

        internal virtual IList<XYZ> MeshVertices() => new List<XYZ>();
    }
}
