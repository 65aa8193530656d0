// Stand-in for Revit's Autodesk.Revit.DB.FabricationConfiguration: the document's fabrication configuration element.
namespace Autodesk.Revit.DB
{
    public class FabricationConfiguration : Element
    {
    }
}
