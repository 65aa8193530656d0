// Stand-in for Revit's Autodesk.Revit.UI.Events.ViewActivatedEventArgs: the document and the view active when the event is raised.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.UI.Events
{
    public partial class ViewActivatedEventArgs : EventArgs
    {
        public ViewActivatedEventArgs(DB.Document document, DB.View currentActiveView) { Document = document; CurrentActiveView = currentActiveView; }

        public DB.Document Document { get; }

        public DB.View CurrentActiveView { get; }
    }
}
