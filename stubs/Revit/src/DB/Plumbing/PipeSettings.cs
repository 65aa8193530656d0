// Stand-in for Revit's Autodesk.Revit.DB.Plumbing.PipeSettings: the document's pipe settings element.
namespace Autodesk.Revit.DB.Plumbing
{
    public class PipeSettings : Element
    {
    }
}
