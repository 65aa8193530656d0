// Stand-in for Revit's Autodesk.Revit.DB.ViewPlan (members InvisibilityAdvisor calls): the plan's view range, as written in the document file.
namespace Autodesk.Revit.DB
{
    public partial class ViewPlan
    {
        public PlanViewRange ViewRange { get; set; } = new PlanViewRange();

        public PlanViewRange GetViewRange() => ViewRange.Copy();

        public void SetViewRange(PlanViewRange viewRange)
        {
            Document?.CheckModifiable();
            ViewRange = viewRange.Copy();
        }
    }
}
