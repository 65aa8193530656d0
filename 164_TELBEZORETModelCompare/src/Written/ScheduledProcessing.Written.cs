using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Autodesk.Revit.DB;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.UserControls;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.ModelCompare
{
    // The scheduled run as App names its steps (written from its caller): the work file is the one
    // ScheduledProcessingTools finds, the model is opened as it opens it.
    internal partial class ScheduledProcessingTools
    {
        internal static EventLoggingDS ReadWorkToDo(int revitVersion, out bool foundWork, out RevitAddInWorkToDoDS workToDo, out SchedulerConfigData configData)
            => TryToFindFileToProcess(revitVersion, out foundWork, out workToDo, out configData);

        internal static EventLoggingDS OpenDocument(RevitAddInWorkToDoDS.WorkToDoRow workItem, Autodesk.Revit.ApplicationServices.Application application,
            out Document document, out bool fileWasCreated, out string fileCreatedFullPath)
            => OpenRemoteRevitFile(workItem, application, out document, out fileWasCreated, out fileCreatedFullPath);

        /// <summary>A scheduled run ends the Revit session it ran in once its work is done and logged.</summary>
        internal static bool ShouldExitRevit() => true;
    }

    // A configuration read from the scheduler's library, and its fingerprint (the editor compares them to find changes).
    public partial class SchedulerConfigData
    {
        internal static SchedulerConfigData LoadSettingsFromLocalPath(string fullFileName) => LoadFromFile(fullFileName);

        internal string GetHashString()
        {
            using (SHA256 sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(Serialize()))).Replace("-", string.Empty);
        }
    }

    /// <summary>The naming control as the scheduler editor starts it: the severity from which errors are shown is the
    /// editor's; the control is handed the add-in's key.</summary>
    internal static class ParameterizedNamingExtensions
    {
        internal static void Initialize(this ctlParameterizedNaming control, SeverityLevel showFrom, ParameterizedNamingData data, out EventLoggingDS eventLog)
            => control.Initialize(Common.GetApplication(), data, out eventLog);

        /// <summary>An exception reported with the engine's message.</summary>
        internal static void ReportException(this Exception exception, string message) => Common.HandleException(exception, message, null);
    }
}

namespace ModelCompareLoader
{
    /// <summary>The obfuscator's module initializer that the settings and resources call first; nothing is left for it to do.</summary>
    internal static class ModuleInitializer
    {
        internal static void Initialize() { }
    }
}

namespace ModelCompare2019.Resources
{
    /// <summary>The extension of the user settings file (written from its caller, UserSettings).</summary>
    internal static class manifestValues
    {
        internal const string SETTINGS_FILE_EXTENSION = ".settings.xml";
    }
}
