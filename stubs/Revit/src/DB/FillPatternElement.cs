// Stand-in for Revit's Autodesk.Revit.DB.FillPatternElement: a fill pattern element.
namespace Autodesk.Revit.DB
{
    public partial class FillPatternElement : Element
    {
    }
}
