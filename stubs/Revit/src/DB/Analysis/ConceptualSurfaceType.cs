// Stand-in for Revit's Autodesk.Revit.DB.Analysis.ConceptualSurfaceType: a conceptual surface type element.
namespace Autodesk.Revit.DB.Analysis
{
    public class ConceptualSurfaceType : Element
    {
    }
}
