// Stand-in for Revit's Autodesk.Revit.DB.Dimension: a dimension.
namespace Autodesk.Revit.DB
{
    public class Dimension : Element
    {
    }
}
