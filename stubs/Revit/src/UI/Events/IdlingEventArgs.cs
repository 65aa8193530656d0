// Stand-in for Revit's Autodesk.Revit.UI.Events.IdlingEventArgs: the arguments of the Idling event.
using System;

namespace Autodesk.Revit.UI.Events
{
    public class IdlingEventArgs : EventArgs
    {
        public void SetRaiseWithoutDelay() { }
    }
}
