// Part of the stand-in for Autodesk.AutoCAD.Geometry.Vector3d: whether two vectors are parallel (their cross product
// is nought within the tolerance; a zero vector is parallel to any).
namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Vector3d
    {
        public bool IsParallelTo(Vector3d vector, Tolerance tolerance) =>
            CrossProduct(vector).Length <= tolerance.EqualVector * Length * vector.Length;
    }
}
