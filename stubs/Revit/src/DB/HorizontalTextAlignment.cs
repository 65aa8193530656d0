// Stand-in for Revit's Autodesk.Revit.DB.HorizontalTextAlignment: a text note's horizontal alignment.
namespace Autodesk.Revit.DB
{
    public enum HorizontalTextAlignment
    {
        Left = 0x40, Center = 0x80, Right = 0x100
    }
}
