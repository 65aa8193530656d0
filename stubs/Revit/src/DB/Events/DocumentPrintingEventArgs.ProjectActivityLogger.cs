// Stand-in for Revit's Autodesk.Revit.DB.Events.DocumentPrintingEventArgs: the document and the views about to be printed.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentPrintingEventArgs : EventArgs
    {
        private readonly IList<ElementId> viewIds;

        public DocumentPrintingEventArgs(Document document, IList<ElementId> viewIds) { Document = document; this.viewIds = viewIds; }

        public Document Document { get; }

        public IList<ElementId> GetViewElementIds() => viewIds;
    }
}
