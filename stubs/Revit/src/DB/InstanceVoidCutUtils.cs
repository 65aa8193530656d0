// Stand-in for Revit's Autodesk.Revit.DB.InstanceVoidCutUtils: cuts of elements by a family instance's voids, kept by the cutting instance as the ids it cuts.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public static class InstanceVoidCutUtils
    {
        public static ICollection<ElementId> GetElementsBeingCut(Element cuttingInstance) => new List<ElementId>(cuttingInstance.CutElementIds);

        public static void RemoveInstanceVoidCut(Document document, Element element, Element cuttingInstance)
        {
            document.CheckModifiable();
            cuttingInstance.CutElementIds.Remove(element.Id);
        }
    }
}
