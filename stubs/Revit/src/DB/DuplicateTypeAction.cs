// Stand-in for Revit's Autodesk.Revit.DB.DuplicateTypeAction: stop the copy, or use the destination's types of those names.
namespace Autodesk.Revit.DB
{
    public enum DuplicateTypeAction
    {
        Abort = 0,
        UseDestinationTypes = 1
    }
}
