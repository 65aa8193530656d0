// Stand-in for Revit's Autodesk.Revit.DB.View (member ViewCreator calls): the primary view of a dependent view.
namespace Autodesk.Revit.DB
{
    public partial class View
    {
        /// <summary>The view this one depends on, or the invalid id for a view that is not dependent.</summary>
        public ElementId GetPrimaryViewId() => PrimaryViewId;
    }
}
