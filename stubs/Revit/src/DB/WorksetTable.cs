// Stand-in for Revit's Autodesk.Revit.DB.WorksetTable: the worksets of an open model.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class WorksetTable
    {
        private readonly Document document;

        internal WorksetTable(Document document) { this.document = document; }

        public Workset GetWorkset(WorksetId id)
        {
            WorksetPreview preview = document.Worksets.FirstOrDefault(w => w.Id.Equals(id));
            return preview == null ? null : new Workset(preview, !document.ClosedWorksetIds.Contains(id.IntegerValue));
        }
    }
}
