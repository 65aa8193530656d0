// Stand-in for Revit's Autodesk.Revit.DB.DocumentSet: the documents open in the application.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class DocumentSet : List<Document>
    {
        internal DocumentSet(IEnumerable<Document> documents) : base(documents) { }

        public int Size => Count;

        public bool IsEmpty => Count == 0;
    }
}
