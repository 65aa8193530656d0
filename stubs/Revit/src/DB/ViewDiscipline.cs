// Stand-in for Revit's Autodesk.Revit.DB.ViewDiscipline: the discipline of a view.
namespace Autodesk.Revit.DB
{
    public enum ViewDiscipline
    {
        Architectural,
        Structural,
        Coordination
    }
}
