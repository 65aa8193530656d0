// Stand-in for Revit's Autodesk.Revit.DB.ProjectInfo: the project information element.
namespace Autodesk.Revit.DB
{
    public class ProjectInfo : Element
    {
    }
}
