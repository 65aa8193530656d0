// Stand-in for Revit's Autodesk.Revit.DB.Electrical.ConduitSettings: the document's conduit settings element.
namespace Autodesk.Revit.DB.Electrical
{
    public class ConduitSettings : Element
    {
    }
}
