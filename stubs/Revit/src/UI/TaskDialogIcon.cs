// Stand-in for Revit's Autodesk.Revit.UI.TaskDialogIcon: the icons of a task dialog.
using System;

namespace Autodesk.Revit.UI
{
    public enum TaskDialogIcon
    {
        TaskDialogIconNone = 0,
        TaskDialogIconWarning = 1,
        TaskDialogIconError = 2,
        TaskDialogIconInformation = 3,
        TaskDialogIconShield = 4
    }
}
