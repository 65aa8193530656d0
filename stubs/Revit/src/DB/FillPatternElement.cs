// Stand-in for Revit's Autodesk.Revit.DB.FillPatternElement: a fill pattern element.
namespace Autodesk.Revit.DB
{
    public class FillPatternElement : Element
    {
    }
}
