using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>Traces when a function is called (written from its caller).</summary>
    internal static class DebugTool
    {
        internal static void LogFunctionCallTime([CallerMemberName] string caller = "")
        {
            Trace.WriteLine($"{System.DateTime.Now:HH:mm:ss.fff} {caller}");
        }
    }
}
