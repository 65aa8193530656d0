// Stand-in for Revit's Autodesk.Revit.DB.SynchronizeWithCentralOptions (members the BIM Automation API calls): the
// comment and compacting of a synchronization.
namespace Autodesk.Revit.DB
{
    public partial class SynchronizeWithCentralOptions
    {
        public bool Compact { get; set; }

        public string Comment { get; set; } = string.Empty;
    }
}
