// Stand-in for Revit's Autodesk.Revit.DB.LocationCurve: the curve an element runs along.
namespace Autodesk.Revit.DB
{
    public class LocationCurve : Location
    {
        public Curve Curve { get; set; }

        public override bool Move(XYZ translation)
        {
            Curve = Curve.CreateTransformed(Transform.CreateTranslation(translation));
            return true;
        }
    }
}
