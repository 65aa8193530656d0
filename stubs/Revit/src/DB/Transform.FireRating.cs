// Stand-in for Revit's Autodesk.Revit.DB.Transform (members FireRating calls): a copy and a translation.
namespace Autodesk.Revit.DB
{
    public partial class Transform
    {
        public Transform(Transform source) : this(source.Origin, source.BasisX, source.BasisY, source.BasisZ) { }

        public static Transform CreateTranslation(XYZ vector) => new Transform(vector, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);

        internal static Transform Create(XYZ origin, XYZ basisX, XYZ basisY, XYZ basisZ) => new Transform(origin, basisX, basisY, basisZ);
    }
}
