// Stand-in for Revit's Autodesk.Revit.DB.ExportRange: which views an image export covers (the values used).
namespace Autodesk.Revit.DB
{
    public enum ExportRange
    {
        SetOfViews
    }
}
