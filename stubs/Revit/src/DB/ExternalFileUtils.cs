// Stand-in for Revit's Autodesk.Revit.DB.ExternalFileUtils: the elements of a document that refer to external files.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public static class ExternalFileUtils
    {
        public static ICollection<ElementId> GetAllExternalFileReferences(Document document) =>
            document.ExternalFileReferences.Select(r => r.ElementId).Where(id => document.GetElement(id) != null).ToList();

        public static ExternalFileReference GetExternalFileReference(Document document, ElementId elementId) => document.ExternalFileReferences.FirstOrDefault(r => r.ElementId == elementId);

        public static bool IsExternalFileReference(Document document, ElementId elementId) => GetExternalFileReference(document, elementId) != null;
    }
}
