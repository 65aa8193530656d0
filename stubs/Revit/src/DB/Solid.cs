// Stand-in for Revit's Autodesk.Revit.DB.Solid: a closed body given by its faces.
namespace Autodesk.Revit.DB
{
    public partial class Solid : GeometryObject
    {
        internal Solid(FaceArray faces) { Faces = faces; }

        public FaceArray Faces { get; }
    }
}
