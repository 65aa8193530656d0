using System;
using System.Windows;

namespace TELBEZO.RET.SheetAssistant
{
    /// <summary>
    /// Written from its callers: the windows log what failed in a handler to the add-in's log.
    /// </summary>
    internal static partial class Common
    {
        internal static void LogError(Exception exception, string description, Window owner)
        {
            App.AddIn.FileLogger.Log(exception.ToString(), description);
        }
    }
}
