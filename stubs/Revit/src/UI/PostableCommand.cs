// Stand-in for Revit's Autodesk.Revit.UI.PostableCommand: Revit commands that add-ins can post (those called here).
namespace Autodesk.Revit.UI
{
    public enum PostableCommand
    {
        Delete = 32802
    }
}
