// Stand-in for Revit's Autodesk.Revit.DB.Document (members the family utilities need): the keynote file of the document,
// and the size tables of a family document's family.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>(Stand-in) the keynote file the document's keynote table was loaded from, as written in the document file.</summary>
        public string KeynoteFilePath { get; set; }

        /// <summary>(Stand-in) the size tables of the family document's family by name, each its rows of cells (the header
        /// first), as written in the document file; null while the family has no size table manager.</summary>
        public Dictionary<string, List<List<string>>> SizeTables { get; set; }
    }
}
