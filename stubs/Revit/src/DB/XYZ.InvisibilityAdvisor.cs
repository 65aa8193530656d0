// Stand-in for Revit's Autodesk.Revit.DB.XYZ (members InvisibilityAdvisor calls): division, comparison within Revit's tolerance, the angle between vectors; points of the document file are read as new points.
namespace Autodesk.Revit.DB
{
    [Newtonsoft.Json.JsonConverter(typeof(XYZJsonConverter))]
    public partial class XYZ
    {
        public XYZ Divide(double value) => new XYZ(X / value, Y / value, Z / value);

        public bool IsAlmostEqualTo(XYZ source) => IsAlmostEqualTo(source, 1.0e-9);

        public static XYZ operator -(XYZ left, XYZ right) => left.Subtract(right);

        public double AngleTo(XYZ source)
        {
            double cosine = Normalize().DotProduct(source.Normalize());
            return System.Math.Acos(System.Math.Max(-1, System.Math.Min(1, cosine)));
        }
    }
}
