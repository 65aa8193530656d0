// Stand-in for Revit's Autodesk.Revit.DB.TemporaryViewModes: turns off a temporary mode of a view.
namespace Autodesk.Revit.DB
{
    public partial class TemporaryViewModes
    {
        private readonly View view;

        internal TemporaryViewModes(View view) { this.view = view; }

        public void DeactivateMode(TemporaryViewMode mode)
        {
            if (mode != TemporaryViewMode.TemporaryHideIsolate) return;
            view.TemporarilyIsolatedIds.Clear();
            view.EndTemporaryHides();
        }
    }
}
