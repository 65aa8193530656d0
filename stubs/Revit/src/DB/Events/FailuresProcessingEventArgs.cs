// Stand-in for Revit's Autodesk.Revit.DB.Events.FailuresProcessingEventArgs: the failures of a transaction being committed.
using System;

namespace Autodesk.Revit.DB.Events
{
    public class FailuresProcessingEventArgs : EventArgs
    {
        private readonly FailuresAccessor accessor;

        public FailuresProcessingEventArgs(FailuresAccessor accessor) { this.accessor = accessor; }

        public FailuresAccessor GetFailuresAccessor() => accessor;
    }
}
