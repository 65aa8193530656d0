using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Licensing.Client;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    // Common's members that the files call and Common.cs doesn't hold, written from their callers.
    internal static partial class Common
    {
        private static string _revitVersion = string.Empty;
        private static string _versionNumber = string.Empty;
        private static string _language = string.Empty;
        private static string _subVersionNumber = string.Empty;

        /// <summary>The tool name the command's exception report leads with: none, so the exception shows as it is.</summary>
        internal static readonly string LOS_INFO_FOR_SUPPORT = string.Empty;

        /// <summary>The prefix of the assembly's embedded resources.</summary>
        internal static string ResourcePrefix => typeof(Common).Namespace;

        internal static void SetControlledAppVars(UIControlledApplication application) => SetControlledApplication(application);

        internal static void SetCallVars(UIApplication application) => SetUiApplication(application);

        internal static void SetExternalCommandVars(ExternalCommandData commandData)
        {
            SetCommandData(commandData);
            SetUiApplication(commandData.Application);
        }

        internal static void SetRevitVersion(string value) => _revitVersion = value ?? string.Empty;

        internal static void SetVersionNumber(string value) => _versionNumber = value ?? string.Empty;

        internal static void SetLanguage(string value) => _language = value ?? string.Empty;

        internal static void SetSubVersionNumber(string value) => _subVersionNumber = value ?? string.Empty;

        internal static string GetRevitVersion() => _revitVersion;

        internal static string GetVersionNumber() => _versionNumber;

        internal static string GetLanguage() => _language;

        internal static string GetSubVersionNumber() => _subVersionNumber;

        internal static string GetVersion() => _versionNumber;

        /// <summary>Throws when the host gave no command data or no Revit version, before any window opens.</summary>
        internal static void MakeSureRevitCanRun()
        {
            if (CommandData == null || CommandData.Application == null)
                throw new Exception("ExternalCommandData object is not instantiated.");
            if (string.IsNullOrEmpty(_versionNumber))
                throw new Exception("The Revit version could not be read.");
        }

        /// <summary>The modeless form with its external event needs the application to have been started.</summary>
        internal static bool CanUseNewExternalEvents => App._this != null;

        /// <summary>True while the form the application opened is the one running commands.</summary>
        internal static bool IsModeless => CanUseNewExternalEvents;

        internal static string GetAssemblyName() => Assembly.GetExecutingAssembly().GetName().Name;

        internal static string GetAssemblyDir() => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        internal static string GetAccountDataAccess() => GetAssemblyName();

        internal static ExternalCommandData GetCommandData() => CommandData;

        /// <summary>The UI application of the running command, else the one the application was started with.</summary>
        internal static UIApplication GetRevitUIApplication() => CommandData?.Application ?? UiApplication;

        internal static ExternalCommandData GetTopMostRevitApplication() => CommandData;

        internal static ExternalCommandData GetActiveAddinApplication() => CommandData;

        internal static Document GetActiveRevitDocument(bool alert) => GetActiveDocument(alert);

        internal static Document GetSelectedDocument(bool alert) => GetActiveDocument(alert);

        /// <summary>Marks the start of a form command: the command data of the form's first command stays in use.</summary>
        internal static void BeginCommand()
        {
            if (CommandData == null && UiApplication != null)
                throw new Exception("ExternalCommandData object is not instantiated.");
        }

        internal static void ShowExceptionMessage(Exception ex, string toolName, IWin32Window owner) => ShowException(ex, toolName, owner);

        internal static void HandleException(Exception ex, string message, IWin32Window owner) => ShowException(ex, message, owner);

        internal static void ShowError(Exception ex, string message, IWin32Window owner) => ShowException(ex, message, owner);

        internal static void Crash(Exception ex, string message, IWin32Window owner) => ShowException(ex, message, owner);

        internal static void ShowExceptionMessageInTaskDialog(Exception ex, string title, IWin32Window owner)
            => TaskDialog.Show(string.IsNullOrEmpty(title) ? GetAssemblyName() : title, ex.Message);

        /// <summary>Writes an error to the tool's log file in the user's data folder; a failure to write is ignored.</summary>
        internal static void LogError(Exception ex, string message, IWin32Window owner)
        {
            try
            {
                File.AppendAllText(Path.Combine(GetUserDataFolder(), "Errors.log"), string.Format("{0:u} {1}: {2}{3}", DateTime.Now, message, ex, Environment.NewLine));
            }
            catch
            {
            }
        }

        internal static void ShowWarning(string message, bool showModal)
            => TaskDialog.Show(GetAssemblyName(), message);

        internal static void showMessage(string message, bool showModal)
        {
            if (showModal)
                TaskDialog.Show(GetAssemblyName(), message);
        }
    }
}
