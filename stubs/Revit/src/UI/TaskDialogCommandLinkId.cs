// Stand-in for Revit's Autodesk.Revit.UI.TaskDialogCommandLinkId: the ids of a task dialog's command links.
using System;

namespace Autodesk.Revit.UI
{
    public enum TaskDialogCommandLinkId
    {
        CommandLink1 = 1001,
        CommandLink2 = 1002,
        CommandLink3 = 1003,
        CommandLink4 = 1004
    }
}
