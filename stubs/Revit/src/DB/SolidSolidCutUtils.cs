// Stand-in for Revit's Autodesk.Revit.DB.SolidSolidCutUtils: cuts of one solid by another, kept by the cutting element as the ids it cuts.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public static class SolidSolidCutUtils
    {
        public static ICollection<ElementId> GetSolidsBeingCut(Element cutting) => new List<ElementId>(cutting.CutElementIds);

        public static void RemoveCutBetweenSolids(Document document, Element solidToBeCut, Element cuttingSolid)
        {
            document.CheckModifiable();
            cuttingSolid.CutElementIds.Remove(solidToBeCut.Id);
        }
    }
}
