// Stand-in for Revit's Autodesk.Revit.ApplicationServices.Application: the journal file of the session (set by the host; empty when none).
namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public string RecordingJournalFilename { get; set; } = string.Empty;
    }
}
