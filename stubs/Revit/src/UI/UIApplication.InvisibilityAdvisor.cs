// Stand-in for Revit's Autodesk.Revit.UI.UIApplication (members InvisibilityAdvisor calls): the dockable panes of the window.
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        private readonly Dictionary<System.Guid, DockablePane> panes = new Dictionary<System.Guid, DockablePane>();

        public DockablePane GetDockablePane(DockablePaneId id)
        {
            if (!panes.TryGetValue(id.Guid, out DockablePane pane)) panes[id.Guid] = pane = new DockablePane(id);
            return pane;
        }
    }
}
