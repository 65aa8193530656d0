// Written from its callers, the stations and template grading windows (003): each marks, before its XAML loads, the
// feature that what follows belongs to; the feature is the calling window's name.
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.AutoGrader
{
    internal static class TelemetryScopes
    {
        /// <summary>
        /// The feature the telemetry of this session is tagged with now.
        /// </summary>
        internal static string CurrentFeature { get; private set; }

        internal static void AddFeatureToTelemetryContext([CallerFilePath] string callerFilePath = "")
        {
            CurrentFeature = Path.GetFileName(callerFilePath).Split('.')[0];
        }
    }
}
