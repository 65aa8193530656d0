// Stand-in for Revit's Autodesk.Revit.DB.JoinGeometryUtils: the joins between elements' geometry, kept by each element as the ids it is joined with.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public static class JoinGeometryUtils
    {
        public static ICollection<ElementId> GetJoinedElements(Document document, Element element) => new List<ElementId>(element.JoinedElementIds);

        public static void UnjoinGeometry(Document document, Element first, Element second)
        {
            document.CheckModifiable();
            first.JoinedElementIds.Remove(second.Id);
            second.JoinedElementIds.Remove(first.Id);
        }
    }
}
