// Stand-in for Revit's Autodesk.Revit.DB.TemporaryViewMode: the temporary modes of a view.
namespace Autodesk.Revit.DB
{
    public enum TemporaryViewMode
    {
        RevealHiddenElements = 1,
        TemporaryHideIsolate = 2,
        WorksharingDisplay = 3
    }
}
