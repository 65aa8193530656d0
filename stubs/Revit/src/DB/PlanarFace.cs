// Stand-in for Revit's Autodesk.Revit.DB.PlanarFace: a flat face: a point on it and its outward unit normal.
namespace Autodesk.Revit.DB
{
    public partial class PlanarFace : Face
    {
        internal PlanarFace(XYZ origin, XYZ faceNormal, XYZ xVector) { Origin = origin; FaceNormal = faceNormal; XVector = xVector; }

        public XYZ Origin { get; }

        public XYZ FaceNormal { get; }

        public XYZ XVector { get; }

        public XYZ YVector => FaceNormal.CrossProduct(XVector);
    }
}
