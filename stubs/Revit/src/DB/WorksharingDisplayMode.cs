// Stand-in for Revit's Autodesk.Revit.DB.WorksharingDisplayMode: how a view colours elements by their worksharing state.
namespace Autodesk.Revit.DB
{
    public enum WorksharingDisplayMode
    {
        Off,
        Worksets
    }
}
