// StackTraceMonitor: the obfuscator's call-site check that ViewShapesForm's constructor makes first (it is not in the
// tree, like the obfuscator's other runtime classes); the plain build has nothing to check.
namespace TELBEZO.CIM.SheetGenerator
{
    internal static class StackTraceMonitor
    {
        internal static void CheckStackTrace() { }
    }
}
