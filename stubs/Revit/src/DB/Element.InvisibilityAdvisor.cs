// Stand-in for Revit's Autodesk.Revit.DB.Element (members InvisibilityAdvisor calls): its group, design option and the elements it is joined with or cuts, as written in the document file.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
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
    }
}
