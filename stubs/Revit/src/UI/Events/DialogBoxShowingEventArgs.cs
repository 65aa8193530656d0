// Stand-in for Revit's Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs: a dialog Revit is about to show; an add-in may close it with a result.
using System;

namespace Autodesk.Revit.UI.Events
{
    public class DialogBoxShowingEventArgs : EventArgs
    {
        public DialogBoxShowingEventArgs(string dialogId) { DialogId = dialogId; }

        public string DialogId { get; }

        internal int OverriddenResult { get; private set; }

        public bool OverrideResult(int resultCode)
        {
            OverriddenResult = resultCode;
            return true;
        }
    }
}
