// Stand-in for Revit's Autodesk.Revit.DB.LinePatternElement: a line pattern element.
namespace Autodesk.Revit.DB
{
    public class LinePatternElement : Element
    {
    }
}
