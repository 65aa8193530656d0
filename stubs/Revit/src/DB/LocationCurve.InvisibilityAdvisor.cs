// Stand-in for Revit's Autodesk.Revit.DB.LocationCurve (members InvisibilityAdvisor calls): moving the curve.
namespace Autodesk.Revit.DB
{
    public partial class LocationCurve
    {
        public override bool Move(XYZ translation)
        {
            Curve = Curve.CreateTransformed(Transform.CreateTranslation(translation));
            return true;
        }
    }
}
