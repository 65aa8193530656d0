// Stand-in for Revit's Autodesk.Revit.DB.PhaseFilter: a phase filter of the document.
namespace Autodesk.Revit.DB
{
    public class PhaseFilter : Element
    {
    }
}
