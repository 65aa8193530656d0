// Stand-in for Revit's Autodesk.Revit.DB.Document (members RevisionManager calls): whether the document is open as a link.
namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>As written in the document file.</summary>
        public bool IsLinked { get; set; }
    }
}
