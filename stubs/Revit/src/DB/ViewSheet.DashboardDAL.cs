// Stand-in for Revit's Autodesk.Revit.DB.ViewSheet (members the dashboard DAL calls): the views placed on the sheet and
// all its revisions (added by hand and of clouds on the sheet or its placed views), in sequence order.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class ViewSheet
    {
        public ISet<ElementId> GetAllPlacedViews() => new HashSet<ElementId>(Document.Elements.OfType<Viewport>().Where(v => v.SheetId == Id).Select(v => v.ViewId));

        public IList<ElementId> GetAllRevisionIds()
        {
            HashSet<ElementId> views = new HashSet<ElementId>(GetAllPlacedViews()) { Id };
            IEnumerable<ElementId> ids = AdditionalRevisionIds.Concat(Document.Elements.OfType<RevisionCloud>().Where(c => views.Contains(c.OwnerViewId)).Select(c => c.RevisionId));
            return ids.Distinct().Select(id => Document.GetElement(id) as Revision).Where(r => r != null).OrderBy(r => r.SequenceNumber).Select(r => r.Id).ToList();
        }
    }
}
