using System.Security.Principal;

namespace GartaNor
{
    // Written from its caller: ProgramEngine.Run logs whether it runs as administrator.
    internal static class UacHelper
    {
        internal static bool IsAdmin()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
