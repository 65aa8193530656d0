// Stand-in for Revit's Autodesk.Revit.DB.ExportUnit: the unit a CAD export writes lengths in.
namespace Autodesk.Revit.DB
{
    public enum ExportUnit { Default, Inch, Foot, Millimeter, Centimeter, Meter }
}
