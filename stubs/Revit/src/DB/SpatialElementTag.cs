// Stand-in for Revit's Autodesk.Revit.DB.SpatialElementTag: a room, area or space tag and its leader.
namespace Autodesk.Revit.DB
{
    public class SpatialElementTag : Element
    {
        public bool HasLeader { get; set; }

        public bool HasElbow { get; set; }

        public XYZ LeaderEnd { get; set; }

        public XYZ LeaderElbow { get; set; }

        /// <summary>Whether the tagged element is in a linked model.</summary>
        public bool IsTaggingLink => TaggedLinkId.LinkInstanceId != ElementId.InvalidElementId;

        /// <summary>The tagged element, as written in the document file.</summary>
        public LinkElementId TaggedLinkId { get; set; } = new LinkElementId(ElementId.InvalidElementId);

        internal Element TaggedElement => Document?.GetElement(TaggedLinkId.HostElementId);
    }
}
