// Stand-in for Revit's Autodesk.Revit.DB.BoxPlacement: which point of an imported image's box is placed at the given point.
namespace Autodesk.Revit.DB
{
    public enum BoxPlacement
    {
        TopLeft, TopRight, BottomLeft, BottomRight, Center
    }
}
