// Stand-in for Autodesk.Civil.DrawingUnitType (the drawing's linear units).
namespace Autodesk.Civil
{
    public enum DrawingUnitType
    {
        Feet, Meters
    }
}
