// Stand-in for Revit's Autodesk.Revit.DB.Events.DocumentSynchronizedWithCentralEventArgs: the document the event is about.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentSynchronizedWithCentralEventArgs : EventArgs
    {
        public DocumentSynchronizedWithCentralEventArgs(Document document) { Document = document; }

        public Document Document { get; }
    }
}
