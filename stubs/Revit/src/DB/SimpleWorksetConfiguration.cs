// Stand-in for Revit's Autodesk.Revit.DB.SimpleWorksetConfiguration: which worksets a saved central model opens by default.
namespace Autodesk.Revit.DB
{
    public enum SimpleWorksetConfiguration
    {
        AllEditable,
        AllWorksets,
        LastViewed,
        AskUserToSpecify
    }
}
