// Stand-in for Autodesk.AutoCAD.ApplicationServices.DocumentCollection: the open drawings and the active one.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public partial class DocumentCollection : IEnumerable<Document>
    {
        internal readonly List<Document> Documents = new List<Document>();

        private Document _active;

        /// <summary>The active drawing; making another one active raises DocumentBecameCurrent.</summary>
        public Document MdiActiveDocument
        {
            get => _active;
            set
            {
                if (_active == value) return;
                _active = value;
                DocumentBecameCurrent?.Invoke(this, new DocumentCollectionEventArgs(value));
            }
        }
        public Document CurrentDocument { get => MdiActiveDocument; set => MdiActiveDocument = value; }
        public int Count => Documents.Count;

        public IEnumerator<Document> GetEnumerator() => Documents.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
