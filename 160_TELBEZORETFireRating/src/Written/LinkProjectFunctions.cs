using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.FireRating
{
    /// <summary>
    /// The Revit links of a document and the linked models they show.
    /// </summary>
    internal static class LinkProjectFunctions
    {
        /// <summary>The link instances of the document; of those seen in the view when a view is given.</summary>
        internal static IList<RevitLinkInstance> GetLinkInstances(Document doc, View view)
        {
            FilteredElementCollector collector = view == null ? new FilteredElementCollector(doc) : new FilteredElementCollector(doc, view.Id);
            return collector.OfClass(typeof(RevitLinkInstance)).Cast<RevitLinkInstance>().ToList();
        }

        /// <summary>The loaded linked models of the document, each once.</summary>
        internal static IList<Document> GetLinkedDocuments(Document doc)
        {
            return GetLinkInstances(doc, null).Select(l => l.GetLinkDocument()).Where(d => d != null).Distinct().ToList();
        }
    }
}
