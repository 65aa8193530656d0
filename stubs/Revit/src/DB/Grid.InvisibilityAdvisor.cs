// Stand-in for Revit's Autodesk.Revit.DB.Grid (members InvisibilityAdvisor calls): the grid's line or arc.
namespace Autodesk.Revit.DB
{
    public partial class Grid
    {
        public Curve Curve { get; set; }
    }
}
