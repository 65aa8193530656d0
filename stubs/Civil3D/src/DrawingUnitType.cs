// Stand-in for Autodesk.Civil.DrawingUnitType: the length unit of a drawing.
namespace Autodesk.Civil
{
    public enum DrawingUnitType
    {
        Feet,
        Meters
    }
}
