// Stand-in for Revit's Autodesk.Revit.DB.Mesh (members OccupantFlowAnalyzer calls): its triangles, each three
// consecutive vertices.
namespace Autodesk.Revit.DB
{
    public partial class Mesh
    {
        public int NumTriangles => Vertices.Count / 3;

        public MeshTriangle get_Triangle(int index) => new MeshTriangle(Vertices[3 * index], Vertices[3 * index + 1], Vertices[3 * index + 2]);
    }

    /// <summary>Stand-in for Revit's Autodesk.Revit.DB.MeshTriangle: three vertices of a mesh.</summary>
    public class MeshTriangle
    {
        private readonly XYZ[] vertices;

        internal MeshTriangle(XYZ a, XYZ b, XYZ c) { vertices = new[] { a, b, c }; }

        public XYZ get_Vertex(int index) => vertices[index];
    }
}
