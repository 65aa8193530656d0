// Stand-in for Revit's Autodesk.Revit.DB.LinkElementId: an element of the host, or an element of a linked model and the
// link instance it is seen through.
using System;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class LinkElementId : IEquatable<LinkElementId>
    {
        [JsonConstructor]
        private LinkElementId() { }

        public LinkElementId(ElementId hostElementId) { HostElementId = hostElementId; }

        public LinkElementId(ElementId linkInstanceId, ElementId linkedElementId)
        {
            LinkInstanceId = linkInstanceId;
            LinkedElementId = linkedElementId;
        }

        [JsonProperty]
        public ElementId HostElementId { get; private set; } = ElementId.InvalidElementId;

        [JsonProperty]
        public ElementId LinkInstanceId { get; private set; } = ElementId.InvalidElementId;

        [JsonProperty]
        public ElementId LinkedElementId { get; private set; } = ElementId.InvalidElementId;

        public bool Equals(LinkElementId other) => other != null && other.HostElementId == HostElementId && other.LinkInstanceId == LinkInstanceId && other.LinkedElementId == LinkedElementId;

        public override bool Equals(object obj) => Equals(obj as LinkElementId);

        public override int GetHashCode() => HostElementId.GetHashCode() ^ (LinkInstanceId.GetHashCode() * 31) ^ LinkedElementId.GetHashCode();
    }
}
