// Stand-in for Revit's Autodesk.Revit.DB.ViewDuplicateOption: how a view is duplicated.
namespace Autodesk.Revit.DB
{
    public enum ViewDuplicateOption
    {
        Duplicate,
        WithDetailing,
        AsDependent
    }
}
