// Stand-in for Revit's Autodesk.Revit.DB.Element (members InvisibilityAdvisor calls): where the element stands, its phases, group, design option and the elements it is joined with or cuts, as written in the document file.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public Location Location { get; set; }

        public ElementId CreatedPhaseId { get; set; } = ElementId.InvalidElementId;

        public ElementId DemolishedPhaseId { get; set; } = ElementId.InvalidElementId;

        public ElementId GroupId { get; set; } = ElementId.InvalidElementId;

        public ElementId DesignOptionId { get; set; } = ElementId.InvalidElementId;

        /// <summary>The elements this one's geometry is joined with.</summary>
        public List<ElementId> JoinedElementIds { get; set; } = new List<ElementId>();

        /// <summary>The elements this one cuts (as a void or cutting solid).</summary>
        public List<ElementId> CutElementIds { get; set; } = new List<ElementId>();

        public bool ShouldSerializeJoinedElementIds() => JoinedElementIds.Count > 0;

        public bool ShouldSerializeCutElementIds() => CutElementIds.Count > 0;

        [JsonIgnore]
        public ElementId CategoryId => Category?.Id ?? ElementId.InvalidElementId;

        [JsonIgnore]
        public DesignOption DesignOption => Document?.GetElement(DesignOptionId) as DesignOption;

        [JsonIgnore]
        public bool ViewSpecific => OwnerViewId != ElementId.InvalidElementId;

        /// <summary>
        /// The element's status in the phase: None when it is not created by then, Demolished in its
        /// demolition phase, New in its creation phase, Existing after it, Past once demolished; phases are
        /// ordered as the document lists them.
        /// </summary>
        public ElementOnPhaseStatus GetPhaseStatus(ElementId phaseId)
        {
            List<ElementId> order = new List<ElementId>();
            foreach (Phase phase in Document.Phases) order.Add(phase.Id);
            int at = order.IndexOf(phaseId);
            if (at < 0) throw new Exceptions.ArgumentException("The id is not a phase of the document.");
            int created = order.IndexOf(CreatedPhaseId);
            int demolished = order.IndexOf(DemolishedPhaseId);
            if (created > at) return ElementOnPhaseStatus.Future;
            if (demolished >= 0 && demolished < at) return ElementOnPhaseStatus.Past;
            if (demolished == at) return ElementOnPhaseStatus.Demolished;
            if (created == at) return ElementOnPhaseStatus.New;
            return ElementOnPhaseStatus.Existing;
        }
    }
}
