// Stand-in for Revit's Autodesk.Revit.DB.OpenOptions: how a model file is opened.
namespace Autodesk.Revit.DB
{
    public class OpenOptions
    {
        private WorksetConfiguration worksetConfiguration = new WorksetConfiguration();

        public bool Audit { get; set; }

        public bool AllowOpeningLocalByWrongUser { get; set; }

        public DetachFromCentralOption DetachFromCentralOption { get; set; } = DetachFromCentralOption.DoNotDetach;

        public void SetOpenWorksetsConfiguration(WorksetConfiguration config) { worksetConfiguration = config; }

        public WorksetConfiguration GetOpenWorksetsConfiguration() => worksetConfiguration;
    }
}
