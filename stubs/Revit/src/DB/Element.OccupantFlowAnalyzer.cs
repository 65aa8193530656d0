// Stand-in for Revit's Autodesk.Revit.DB.Element (member OccupantFlowAnalyzer calls): the elements that made a face of
// its geometry (an opening that cuts a wall's face, say), as the stand-in knows them.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public ICollection<ElementId> GetGeneratingElementIds(GeometryObject geometryObject)
            => geometryObject is Face face ? new List<ElementId>(face.GeneratingElementIds) : new List<ElementId>();
    }

    public abstract partial class Face
    {
        internal List<ElementId> GeneratingElementIds { get; set; } = new List<ElementId>();
    }
}
