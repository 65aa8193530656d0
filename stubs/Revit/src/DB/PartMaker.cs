// Stand-in for Revit's Autodesk.Revit.DB.PartMaker: the element that makes parts from a source element.
namespace Autodesk.Revit.DB
{
    public class PartMaker : Element
    {
    }
}
