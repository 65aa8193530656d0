// Stand-in for Revit's Autodesk.Revit.DB.VerticalTextAlignment: a text note's vertical alignment.
namespace Autodesk.Revit.DB
{
    public enum VerticalTextAlignment
    {
        Top = 0x200, Middle = 0x400, Bottom = 0x800
    }
}
