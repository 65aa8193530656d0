// Stand-in for Revit's Autodesk.Revit.UI.DockablePaneId: the id of a dockable pane.
namespace Autodesk.Revit.UI
{
    public class DockablePaneId
    {
        public DockablePaneId(System.Guid guid) { Guid = guid; }

        public System.Guid Guid { get; }
    }
}
