// Stand-in for Revit's Autodesk.Revit.DB.Events.DocumentChangedEventArgs: what a committed transaction changed.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentChangedEventArgs : EventArgs
    {
        private readonly Document document;
        private readonly string transactionName;
        private readonly ICollection<ElementId> added;
        private readonly ICollection<ElementId> modified;
        private readonly ICollection<ElementId> deleted;

        internal DocumentChangedEventArgs(Document document, string transactionName, ICollection<ElementId> added, ICollection<ElementId> modified, ICollection<ElementId> deleted)
        {
            this.document = document;
            this.transactionName = transactionName;
            this.added = added;
            this.modified = modified;
            this.deleted = deleted;
        }

        public Document GetDocument() => document;

        public ICollection<string> GetTransactionNames() => new List<string> { transactionName };

        public ICollection<ElementId> GetAddedElementIds() => added;

        public ICollection<ElementId> GetModifiedElementIds() => modified;

        public ICollection<ElementId> GetDeletedElementIds() => deleted;
    }
}
