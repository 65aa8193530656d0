// Stand-in for Revit's Autodesk.Revit.DB.SaveAsOptions: how a document is saved under a new name.
namespace Autodesk.Revit.DB
{
    public class SaveAsOptions
    {
        public bool OverwriteExistingFile { get; set; }

        public int MaximumBackups { get; set; } = 20;

        public bool Compact { get; set; }

        public ElementId PreviewViewId { get; set; } = ElementId.InvalidElementId;

        internal WorksharingSaveAsOptions WorksharingOptions { get; private set; }

        public WorksharingSaveAsOptions GetWorksharingOptions() => WorksharingOptions;

        public void SetWorksharingOptions(WorksharingSaveAsOptions worksharingOptions) { WorksharingOptions = worksharingOptions; }
    }
}
