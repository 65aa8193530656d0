// Stand-in for Revit's Autodesk.Revit.DB.WorksetPreview: whether new views show the workset, as written in the
// document file (they do when absent).
namespace Autodesk.Revit.DB
{
    public partial class WorksetPreview
    {
        public bool IsVisibleByDefault { get; set; } = true;

        public bool ShouldSerializeIsVisibleByDefault() => !IsVisibleByDefault;
    }
}
