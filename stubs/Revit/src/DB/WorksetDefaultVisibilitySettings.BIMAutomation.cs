// Stand-in for Revit's Autodesk.Revit.DB.WorksetDefaultVisibilitySettings (members the BIM Automation API calls):
// whether new views show a workset, kept on the document's worksets.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class WorksetDefaultVisibilitySettings
    {
        public static WorksetDefaultVisibilitySettings GetWorksetDefaultVisibilitySettings(Document document) =>
            new WorksetDefaultVisibilitySettings { Document = document };

        public void SetWorksetVisibility(WorksetId worksetId, bool visible)
        {
            WorksetPreview workset = Document.Worksets.FirstOrDefault(w => w.Id.Equals(worksetId))
                ?? throw new Exceptions.ArgumentException("The workset " + worksetId + " is not in the document.");
            Document.CheckModifiable();
            workset.IsVisibleByDefault = visible;
        }
    }
}
