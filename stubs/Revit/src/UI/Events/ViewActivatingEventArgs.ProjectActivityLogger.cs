// Stand-in for Revit's Autodesk.Revit.UI.Events.ViewActivatingEventArgs: the document and the view active when the event is raised.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.UI.Events
{
    public partial class ViewActivatingEventArgs : EventArgs
    {
        public ViewActivatingEventArgs(DB.Document document, DB.View currentActiveView) { Document = document; CurrentActiveView = currentActiveView; }

        public DB.Document Document { get; }

        public DB.View CurrentActiveView { get; }
    }
}
