// Stand-in for Revit's Autodesk.Revit.DB.Transform (members InvisibilityAdvisor calls): the inverse.
namespace Autodesk.Revit.DB
{
    public partial class Transform
    {
        /// <summary>The inverse map (bases by the inverse of the 3x3 matrix, origin taken back).</summary>
        public Transform Inverse
        {
            get
            {
                XYZ c0 = BasisX, c1 = BasisY, c2 = BasisZ;
                XYZ r0 = c1.CrossProduct(c2), r1 = c2.CrossProduct(c0), r2 = c0.CrossProduct(c1);
                double determinant = c0.DotProduct(r0);
                // Rows of the inverse are r0, r1, r2 over the determinant; its columns are the new bases.
                XYZ x = new XYZ(r0.X, r1.X, r2.X).Multiply(1 / determinant);
                XYZ y = new XYZ(r0.Y, r1.Y, r2.Y).Multiply(1 / determinant);
                XYZ z = new XYZ(r0.Z, r1.Z, r2.Z).Multiply(1 / determinant);
                Transform inverse = new Transform(XYZ.Zero, x, y, z);
                inverse.Origin = inverse.OfVector(Origin).Negate();
                return inverse;
            }
        }
    }
}
