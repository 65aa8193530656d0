// Stand-in for Revit's Autodesk.Revit.DB.RevisionCloud: a revision cloud drawn in its owner view, belonging to one revision.
namespace Autodesk.Revit.DB
{
    public class RevisionCloud : Element
    {
        private ElementId revisionId = ElementId.InvalidElementId;

        public ElementId RevisionId
        {
            get => revisionId;
            set { Document?.CheckModifiable(); revisionId = value; Document?.MarkModified(Id); }
        }
    }
}
