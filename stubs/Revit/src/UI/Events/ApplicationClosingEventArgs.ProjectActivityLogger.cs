// Stand-in for Revit's Autodesk.Revit.UI.Events.ApplicationClosingEventArgs: Revit is about to close.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.UI.Events
{
    public partial class ApplicationClosingEventArgs : EventArgs { }
}
