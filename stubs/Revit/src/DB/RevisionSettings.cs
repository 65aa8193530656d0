// Stand-in for Revit's Autodesk.Revit.DB.RevisionSettings: the document's revision settings element.
namespace Autodesk.Revit.DB
{
    public class RevisionSettings : Element
    {
    }
}
