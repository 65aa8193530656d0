// Stand-in for Revit's Autodesk.Revit.UI.UIDocument (members InvisibilityAdvisor calls): the active graphical view and the session.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        /// <summary>The active view when it shows graphics (not a schedule).</summary>
        public View ActiveGraphicalView => ActiveView is ViewSchedule ? null : ActiveView;

        public UIApplication Application => new UIApplication(Document.Application);
    }
}
