// Stand-in for Revit's Autodesk.Revit.DB.SolidGeometry: how a DWG/DXF export writes solids.
namespace Autodesk.Revit.DB
{
    public enum SolidGeometry { Polymesh, ACIS }
}
