// Stand-in for Revit's Autodesk.Revit.DB.Revision: a revision of the project (sequence, number, description, issue data, issued flag, visibility).
namespace Autodesk.Revit.DB
{
    public class Revision : Element
    {
        private bool issued;

        public int SequenceNumber { get; set; }

        public string RevisionNumber { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string IssuedBy { get; set; } = string.Empty;

        public string RevisionDate { get; set; } = string.Empty;

        public RevisionVisibility Visibility { get; set; } = RevisionVisibility.CloudAndTagVisible;

        /// <summary>Changed only inside a transaction once the revision is in a document.</summary>
        public bool Issued
        {
            get => issued;
            set { Document?.CheckModifiable(); issued = value; Document?.MarkModified(Id); }
        }
    }
}
