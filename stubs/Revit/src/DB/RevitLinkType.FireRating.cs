// Stand-in for Revit's Autodesk.Revit.DB.RevitLinkType (members FireRating calls): the host's phases mapped to the
// linked model's, as written in the document file.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class RevitLinkType
    {
        public Dictionary<long, long> PhaseMap { get; set; } = new Dictionary<long, long>();

        public bool ShouldSerializePhaseMap() => PhaseMap.Count > 0;

        public IDictionary<ElementId, ElementId> GetPhaseMap() => PhaseMap.ToDictionary(p => new ElementId(p.Key), p => new ElementId(p.Value));
    }
}
