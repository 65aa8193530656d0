// Stand-in for Revit's Autodesk.Revit.DB.ElementOnPhaseStatus: the status of an element in a phase.
namespace Autodesk.Revit.DB
{
    public enum ElementOnPhaseStatus
    {
        None,
        Past,
        Existing,
        Demolished,
        New,
        Temporary,
        Future
    }
}
