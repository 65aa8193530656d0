// Stand-in for Revit's Autodesk.Revit.DB.Electrical.ConduitSizeSettings: the document's conduit size settings element.
namespace Autodesk.Revit.DB.Electrical
{
    public class ConduitSizeSettings : Element
    {
    }
}
