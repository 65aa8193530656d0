// Stand-in for Autodesk.Windows.TaskDialog (AdWindows): the settings of the task dialogs a user chose to hide,
// by dialog id; a hidden dialog is not shown and answers with its stored result.
using System.Collections.Generic;
using Autodesk.Internal.Windows;

namespace Autodesk.Windows
{
    public class TaskDialog
    {
        public static Dictionary<string, HideableDialogSettings> HideableDialogSettingsDictionary { get; } = new Dictionary<string, HideableDialogSettings>();
    }
}
