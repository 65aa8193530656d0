// Stand-in for Revit's Autodesk.Revit.DB.WorksetTable: the active workset: the one made active, else the default workset of the model.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class WorksetTable
    {
        public WorksetId GetActiveWorksetId()
        {
            WorksetPreview active = document.Worksets.FirstOrDefault(w => w.Id.Equals(document.ActiveWorksetId))
                ?? document.Worksets.FirstOrDefault(w => w.IsDefaultWorkset) ?? document.Worksets.FirstOrDefault();
            return active?.Id ?? WorksetId.InvalidWorksetId;
        }
    }
}
