// Stand-in for Revit's Autodesk.Revit.DB.ViewSheet (members RevisionManager calls): the revisions set on the sheet by hand and its current revision.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class ViewSheet
    {
        /// <summary>Revisions added to the sheet by hand, as written in the document file.</summary>
        public List<ElementId> AdditionalRevisionIds { get; set; } = new List<ElementId>();

        public IList<ElementId> GetAdditionalRevisionIds() => AdditionalRevisionIds.ToList();

        public void SetAdditionalRevisionIds(ICollection<ElementId> revisionIds)
        {
            Document.CheckModifiable();
            AdditionalRevisionIds = revisionIds.Distinct().ToList();
            Document.MarkModified(Id);
        }

        /// <summary>The revision of highest sequence among those added by hand and those of clouds on the sheet or in its placed views.</summary>
        public ElementId GetCurrentRevision()
        {
            HashSet<ElementId> views = new HashSet<ElementId>(Document.Elements.OfType<Viewport>().Where(v => v.SheetId == Id).Select(v => v.ViewId)) { Id };
            IEnumerable<ElementId> ids = AdditionalRevisionIds.Concat(Document.Elements.OfType<RevisionCloud>().Where(c => views.Contains(c.OwnerViewId)).Select(c => c.RevisionId));
            Revision current = ids.Select(id => Document.GetElement(id) as Revision).Where(r => r != null).OrderBy(r => r.SequenceNumber).LastOrDefault();
            return current?.Id ?? ElementId.InvalidElementId;
        }
    }
}
