// Stand-in for Revit's Autodesk.Revit.DB.Events.DocumentOpeningEventArgs: the path of the file about to be opened.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentOpeningEventArgs : EventArgs
    {
        public DocumentOpeningEventArgs(string pathName) { PathName = pathName; }

        public string PathName { get; }
    }
}
