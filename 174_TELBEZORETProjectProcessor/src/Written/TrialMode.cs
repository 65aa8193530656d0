using Autodesk.Revit.UI;
using TELBEZO.Licensing.Client;

namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// What a trial licence allows: the window tells the user, when it opens, that the product runs as a trial.
    /// Written from its caller (MainWindow's load).
    /// </summary>
    internal static class TrialMode
    {
        internal static bool IsTrial => Common.LicenseType == LicenseType.Trial;

        internal static void EnforceTrialMode()
        {
            if (IsTrial)
            {
                new TaskDialog(Common.ProductName)
                {
                    MainInstruction = "Trial version",
                    MainContent = "Project Processor runs with a trial licence."
                }.Show();
            }
        }
    }
}
