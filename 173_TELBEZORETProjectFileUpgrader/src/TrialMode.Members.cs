using System;
using System.IO;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    /// <summary>
    /// The trial's members under the names the main form calls them by; written from those callers, over the
    /// project count TrialMode keeps.
    /// </summary>
    partial class TrialMode
    {
        static internal bool IsInTrialMode() => IsTrial();

        /// <summary>The projects a trial may still upgrade.</summary>
        static internal int GetMaxFileCount() => ProjectsRemaining;

        static internal int GetUsedCount() => ProjectsUsed;

        static internal void SetUsedCount(int count) => ProjectsUsed = count;

        /// <summary>Files upgraded in the trial so far.</summary>
        static internal int AverageAmountOfFilesOpened => ProjectsUsed + FamiliesUsed;

        /// <summary>Days since the trial's file was first written (the trial's start).</summary>
        static internal int NumberOfDaysUsingProduct
        {
            get
            {
                string path = GetTrialFilePath();
                return File.Exists(path) ? (DateTime.Now - File.GetCreationTime(path)).Days : 0;
            }
        }
    }
}
