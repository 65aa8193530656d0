// Stand-in for Revit's Autodesk.Revit.DB.Events.DocumentPrintedEventArgs: the document and the views that failed to print.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentPrintedEventArgs : EventArgs
    {
        private readonly IList<ElementId> failedViewIds;

        public DocumentPrintedEventArgs(Document document, IList<ElementId> failedViewIds) { Document = document; this.failedViewIds = failedViewIds; }

        public Document Document { get; }

        public IList<ElementId> GetFailedViewElementIds() => failedViewIds;
    }
}
