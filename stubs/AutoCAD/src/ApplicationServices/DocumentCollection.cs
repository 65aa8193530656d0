// Stand-in for Autodesk.AutoCAD.ApplicationServices.DocumentCollection: the open drawings and the active one.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public partial class DocumentCollection : IEnumerable<Document>
    {
        internal readonly List<Document> Documents = new List<Document>();

        public Document MdiActiveDocument { get; set; }
        public Document CurrentDocument => MdiActiveDocument;
        public int Count => Documents.Count;

        public IEnumerator<Document> GetEnumerator() => Documents.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
