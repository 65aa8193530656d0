// Stand-in for Revit's Autodesk.Revit.DB.WorksetTable (members the BIM Automation API calls): workset names, renaming
// and the active workset.
using System;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class WorksetTable
    {
        public static bool IsWorksetNameUnique(Document document, string name) =>
            !string.IsNullOrWhiteSpace(name) && !document.Worksets.Any(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase));

        public static void RenameWorkset(Document document, WorksetId worksetId, string name)
        {
            WorksetPreview workset = UserWorkset(document, worksetId);
            if (!IsWorksetNameUnique(document, name)) throw new Exceptions.ArgumentException("The workset name " + name + " is not unique.");
            document.CheckModifiable();
            workset.Name = name;
        }

        public void SetActiveWorksetId(WorksetId worksetId)
        {
            UserWorkset(document, worksetId);
            document.ActiveWorksetId = worksetId;
        }

        private static WorksetPreview UserWorkset(Document document, WorksetId worksetId) =>
            document.Worksets.FirstOrDefault(w => w.Id.Equals(worksetId) && w.Kind == WorksetKind.UserWorkset)
            ?? throw new Exceptions.ArgumentException("The workset " + worksetId + " is not a user workset of the document.");
    }
}
