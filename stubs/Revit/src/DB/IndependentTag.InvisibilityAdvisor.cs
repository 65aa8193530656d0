// Stand-in for Revit's Autodesk.Revit.DB.IndependentTag (members InvisibilityAdvisor calls): the leader's elbow and end, as written in the document file.
namespace Autodesk.Revit.DB
{
    public partial class IndependentTag
    {
        public bool HasElbow { get; set; }

        public XYZ LeaderEnd { get; set; }

        public XYZ LeaderElbow { get; set; }
    }
}
