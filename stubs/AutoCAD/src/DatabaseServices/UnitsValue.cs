// Stand-in for Autodesk.AutoCAD.DatabaseServices.UnitsValue: the drawing length units (INSUNITS codes).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum UnitsValue
    {
        Undefined = 0,
        Inches = 1,
        Feet = 2,
        Miles = 3,
        Millimeters = 4,
        Centimeters = 5,
        Meters = 6,
        Kilometers = 7,
        Yards = 10,
        Decimeters = 14
    }
}
