// Stand-in for Revit's Autodesk.Revit.DB.Document (members the family utilities need): the keynote file of the document.
namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>(Stand-in) the keynote file the document's keynote table was loaded from, as written in the document file.</summary>
        public string KeynoteFilePath { get; set; }
    }
}
