// Stand-in for Revit's Autodesk.Revit.UI.TaskDialog (members InvisibilityAdvisor calls): the extra check box (left unchecked: no one ticks it).
namespace Autodesk.Revit.UI
{
    public partial class TaskDialog
    {
        public string ExtraCheckBoxText { get; set; }

        public bool WasExtraCheckBoxChecked() => false;
    }
}
