// Stand-in for Revit's Autodesk.Revit.DB.Events.DocumentSavingEventArgs: the document the event is about.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentSavingEventArgs : EventArgs
    {
        public DocumentSavingEventArgs(Document document) { Document = document; }

        public Document Document { get; }
    }
}
