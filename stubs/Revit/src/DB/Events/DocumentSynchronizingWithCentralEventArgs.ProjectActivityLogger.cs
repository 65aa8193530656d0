// Stand-in for Revit's Autodesk.Revit.DB.Events.DocumentSynchronizingWithCentralEventArgs: the document the event is about.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentSynchronizingWithCentralEventArgs : EventArgs
    {
        public DocumentSynchronizingWithCentralEventArgs(Document document) { Document = document; }

        public Document Document { get; }
    }
}
