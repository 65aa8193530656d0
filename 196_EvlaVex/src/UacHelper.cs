using System.Security.Principal;

namespace EvlaVex
{
    // Written from its caller: ProgramEngine logs whether the process is elevated.
    internal static class UacHelper
    {
        internal static bool IsProcessElevated()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
