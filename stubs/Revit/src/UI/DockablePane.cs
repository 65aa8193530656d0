// Stand-in for Revit's Autodesk.Revit.UI.DockablePane: a dockable pane of the Revit window, shown or hidden.
namespace Autodesk.Revit.UI
{
    public class DockablePane
    {
        internal DockablePane(DockablePaneId id) { Id = id; }

        public DockablePaneId Id { get; }

        public bool IsShown() => Shown;

        public void Show() { Shown = true; }

        public void Hide() { Shown = false; }

        internal bool Shown { get; set; }
    }
}
