// Stand-in for Revit's Autodesk.Revit.DB.FabricationPart: a fabrication part.
namespace Autodesk.Revit.DB
{
    public class FabricationPart : Element
    {
    }
}
