// Stand-in for Revit's Autodesk.Revit.UI.ExternalEventRequest: the answer to raising an external event.
using System;

namespace Autodesk.Revit.UI
{
    public enum ExternalEventRequest
    {
        Accepted = 0,
        Pending = 1,
        Denied = 2,
        TimedOut = 3
    }
}
