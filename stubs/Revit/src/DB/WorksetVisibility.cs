// Stand-in for Revit's Autodesk.Revit.DB.WorksetVisibility: the visibility of a workset in a view.
namespace Autodesk.Revit.DB
{
    public enum WorksetVisibility
    {
        UseGlobalSetting,
        Visible,
        Hidden
    }
}
