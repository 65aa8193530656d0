// Stand-in for Revit's Autodesk.Revit.DB.ViewSheet (members PlotterAndExporter calls): every revision shown on the sheet.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class ViewSheet
    {
        /// <summary>The revisions set on the sheet by hand and those of the revision clouds on it or on its views, in sequence.</summary>
        public IList<ElementId> GetAllRevisionIds()
        {
            HashSet<ElementId> viewIds = new HashSet<ElementId>(GetAllViewports().Select(id => (Document.GetElement(id) as Viewport)?.ViewId).Where(id => id != null)) { Id };
            IEnumerable<ElementId> fromClouds = Document.Elements.OfType<RevisionCloud>().Where(c => viewIds.Contains(c.OwnerViewId)).Select(c => c.RevisionId);
            return AdditionalRevisionIds.Concat(fromClouds).Distinct().Select(id => Document.GetElement(id)).OfType<Revision>().OrderBy(r => r.SequenceNumber).Select(r => r.Id).ToList();
        }
    }
}
