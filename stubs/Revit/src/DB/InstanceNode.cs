// Stand-in for Revit's Autodesk.Revit.DB.InstanceNode: an instance met while exporting a view.
namespace Autodesk.Revit.DB
{
    public class InstanceNode
    {
    }
}
