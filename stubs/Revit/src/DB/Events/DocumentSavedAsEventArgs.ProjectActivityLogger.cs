// Stand-in for Revit's Autodesk.Revit.DB.Events.DocumentSavedAsEventArgs: the document the event is about.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentSavedAsEventArgs : EventArgs
    {
        public DocumentSavedAsEventArgs(Document document) { Document = document; }

        public Document Document { get; }
    }
}
