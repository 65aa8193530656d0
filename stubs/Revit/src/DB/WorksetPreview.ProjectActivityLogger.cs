// Stand-in for Revit's Autodesk.Revit.DB.WorksetPreview: the kind of a workset, as written in the document file (user worksets when absent).
namespace Autodesk.Revit.DB
{
    public partial class WorksetPreview
    {
        public WorksetKind Kind { get; set; } = WorksetKind.UserWorkset;
    }
}
