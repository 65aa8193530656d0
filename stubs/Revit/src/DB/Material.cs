// Stand-in for Revit's Autodesk.Revit.DB.Material: a material element.
namespace Autodesk.Revit.DB
{
    public partial class Material : Element
    {
    }
}
