// Stand-in for Revit's Autodesk.Revit.DB.Face (member OccupantFlowAnalyzer calls): the normal at a point; the stand-in
// knows it for flat faces.
namespace Autodesk.Revit.DB
{
    public abstract partial class Face
    {
        public virtual XYZ ComputeNormal(UV point) => throw new Exceptions.InvalidOperationException("The stand-in computes normals of flat faces only.");
    }

    public partial class PlanarFace
    {
        public override XYZ ComputeNormal(UV point) => FaceNormal;
    }
}
