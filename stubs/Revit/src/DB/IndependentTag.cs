// Stand-in for Revit's Autodesk.Revit.DB.IndependentTag: a tag placed in a view: the element it tags and its leader.
namespace Autodesk.Revit.DB
{
    public class IndependentTag : Element
    {
        public LinkElementId TaggedElementId { get; set; } = new LinkElementId();

        public bool HasLeader { get; set; }

        public bool HasElbow { get; set; }

        public XYZ LeaderEnd { get; set; }

        public XYZ LeaderElbow { get; set; }
    }
}
