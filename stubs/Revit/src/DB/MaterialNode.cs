// Stand-in for Revit's Autodesk.Revit.DB.MaterialNode: a material met while exporting a view.
namespace Autodesk.Revit.DB
{
    public class MaterialNode
    {
    }
}
