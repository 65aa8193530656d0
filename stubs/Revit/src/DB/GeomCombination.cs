// Stand-in for Revit's Autodesk.Revit.DB.GeomCombination: the join of family geometry elements.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class GeomCombination : CombinableElement
    {
        /// <summary>The joined elements' ids, as written in the document file.</summary>
        public List<ElementId> CombinedIds { get; set; } = new List<ElementId>();
    }
}
