// Stand-in for Revit's Autodesk.Revit.DB.PhaseStatusPresentation: how a phase filter presents elements of one phase status.
namespace Autodesk.Revit.DB
{
    public enum PhaseStatusPresentation
    {
        ShowByCategory,
        ShowOverriden,
        DontShow
    }
}
