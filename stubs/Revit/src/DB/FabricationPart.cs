// Stand-in for Revit's Autodesk.Revit.DB.FabricationPart: a fabrication part and its origin.
namespace Autodesk.Revit.DB
{
    public class FabricationPart : Element
    {
        public XYZ Origin { get; set; }
    }
}
