// Stand-in for Revit's Autodesk.Revit.UI.PostableCommand: Revit commands that add-ins can post (those called here).
namespace Autodesk.Revit.UI
{
    public enum PostableCommand
    {
        Delete = 32802,
        Phases = 33155,
        DesignOptions = 33156,
        UserWorksetTable = 33157,
        MaterialBrowser = 33158,
        ViewElementProperties = 33159
    }
}
