// Stand-in for Revit's Autodesk.Revit.DB.Workset (members InvisibilityAdvisor calls): whether new views show the workset (as its preview says).
namespace Autodesk.Revit.DB
{
    public partial class Workset
    {
        public bool IsVisibleByDefault { get; }
    }
}
