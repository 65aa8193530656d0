// Stand-in for Revit's Autodesk.Revit.DB.Workset: its kind, and whether the current user may edit it (the user owns it).
namespace Autodesk.Revit.DB
{
    public partial class Workset
    {
        internal Workset(WorksetPreview preview, bool isOpen, string userName) : this(preview, isOpen)
        {
            Kind = preview.Kind;
            IsEditable = !string.IsNullOrEmpty(Owner) && Owner == userName;
        }

        public WorksetKind Kind { get; } = WorksetKind.UserWorkset;

        public bool IsEditable { get; }

        public bool IsValidObject => true;
    }
}
