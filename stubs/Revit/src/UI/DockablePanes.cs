// Stand-in for Revit's Autodesk.Revit.UI.DockablePanes: the ids of Revit's own dockable panes.
namespace Autodesk.Revit.UI
{
    public static class DockablePanes
    {
        public static class BuiltInDockablePanes
        {
            public static DockablePaneId PropertiesPalette { get; } = new DockablePaneId(new System.Guid("00000000-0000-0000-0000-000000000001"));
        }
    }
}
