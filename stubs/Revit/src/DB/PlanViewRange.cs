// Stand-in for Revit's Autodesk.Revit.DB.PlanViewRange: the planes of a plan view's range, each a level and an offset from it.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class PlanViewRange
    {
        /// <summary>Level id of each plane, as written in the document file.</summary>
        public Dictionary<PlanViewPlane, ElementId> LevelIds { get; set; } = new Dictionary<PlanViewPlane, ElementId>();

        /// <summary>Offset of each plane from its level, as written in the document file.</summary>
        public Dictionary<PlanViewPlane, double> Offsets { get; set; } = new Dictionary<PlanViewPlane, double>();

        public ElementId GetLevelId(PlanViewPlane plane) => LevelIds.TryGetValue(plane, out ElementId id) ? id : ElementId.InvalidElementId;

        public double GetOffset(PlanViewPlane plane) => Offsets.TryGetValue(plane, out double offset) ? offset : 0.0;

        public void SetOffset(PlanViewPlane plane, double offset) => Offsets[plane] = offset;

        internal PlanViewRange Copy() => new PlanViewRange { LevelIds = new Dictionary<PlanViewPlane, ElementId>(LevelIds), Offsets = new Dictionary<PlanViewPlane, double>(Offsets) };
    }
}
