// Stand-in for Revit's Autodesk.Revit.DB.WorksetPreview: a workset as read from a model file without opening it.
// In the stand-in's document file, the worksets of a workshared model are listed under "Worksets".
namespace Autodesk.Revit.DB
{
    public partial class WorksetPreview
    {
        public WorksetId Id { get; set; }

        public string Name { get; set; }

        public string Owner { get; set; } = string.Empty;

        public bool IsDefaultWorkset { get; set; }
    }
}
