// Stand-in for Revit's Autodesk.Revit.DB.Workset: a workset of an open workshared model.
namespace Autodesk.Revit.DB
{
    public partial class Workset
    {
        internal Workset(WorksetPreview preview, bool isOpen)
        {
            Id = preview.Id; Name = preview.Name; Owner = preview.Owner; IsOpen = isOpen;
            IsDefaultWorkset = preview.IsDefaultWorkset; IsVisibleByDefault = preview.IsVisibleByDefault;
        }

        public WorksetId Id { get; }

        public string Name { get; }

        public string Owner { get; }

        public bool IsOpen { get; }
    }
}
