// Stand-in for Revit's Autodesk.Revit.DB.DimensionType: the type (style) of dimensions.
namespace Autodesk.Revit.DB
{
    public class DimensionType : ElementType
    {
    }
}
