// Stand-in for Revit's Autodesk.Revit.DB.PolymeshTopology: a mesh met while exporting a view.
namespace Autodesk.Revit.DB
{
    public class PolymeshTopology
    {
    }
}
