// Stand-in for Revit's Autodesk.Revit.DB.Workset (members InvisibilityAdvisor calls): whether new views show the workset (the stand-in's worksets all are).
namespace Autodesk.Revit.DB
{
    public partial class Workset
    {
        public bool IsVisibleByDefault => true;
    }
}
