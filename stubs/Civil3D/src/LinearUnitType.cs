// Stand-in for Autodesk.Civil.LinearUnitType (distance units).
namespace Autodesk.Civil
{
    public enum LinearUnitType
    {
        Foot, Meter, Kilometer, Decimeter, Millimeter, Inch, Yard, Mile, Centimeter
    }
}
