// Stand-in for Revit's Autodesk.Revit.DB.Events.DocumentSavedEventArgs: the document the event is about.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentSavedEventArgs : EventArgs
    {
        public DocumentSavedEventArgs(Document document) { Document = document; }

        public Document Document { get; }
    }
}
