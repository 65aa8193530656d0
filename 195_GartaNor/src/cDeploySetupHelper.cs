namespace GartaNor
{
    // Written from its caller: ProgramEngine.Run logs the version of the setup helper.
    internal static class cDeploySetupHelper
    {
        internal static readonly string VERSION = typeof(cDeploySetupHelper).Assembly.GetName().Version.ToString();
    }
}
