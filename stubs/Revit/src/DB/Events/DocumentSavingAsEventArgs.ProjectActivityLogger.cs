// Stand-in for Revit's Autodesk.Revit.DB.Events.DocumentSavingAsEventArgs: the document the event is about.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentSavingAsEventArgs : EventArgs
    {
        public DocumentSavingAsEventArgs(Document document) { Document = document; }

        public Document Document { get; }
    }
}
