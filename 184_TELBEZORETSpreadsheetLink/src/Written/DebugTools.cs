// The add-in's DebugTools (FormExpressLaunch turns logging on before anything else): no folder holds the class; its
// logging is the add-in's log file (Common.AddInLogger), made here so that the first entry has somewhere to go.
namespace TELBEZO.RET.SpreadsheetLink
{
    internal static class DebugTools
    {
        internal static void EnableLogging() => _ = Common.AddInLogger;
    }
}
