// Stand-in for Revit's Autodesk.Revit.DB.FaceNode: a face met while exporting a view.
namespace Autodesk.Revit.DB
{
    public class FaceNode
    {
    }
}
