// Stand-in for Revit's Autodesk.Revit.DB.LinePatternElement: a line pattern element.
namespace Autodesk.Revit.DB
{
    public partial class LinePatternElement : Element
    {
    }
}
