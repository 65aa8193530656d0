// Stand-in for Revit's Autodesk.Revit.DB.PropertySetElement: a property set (material asset) element.
namespace Autodesk.Revit.DB
{
    public partial class PropertySetElement : Element
    {
    }
}
