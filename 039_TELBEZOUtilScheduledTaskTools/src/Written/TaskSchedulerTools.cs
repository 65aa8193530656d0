// Written from its callers: the app's folder of the task scheduler library, and the settings a scheduled task of
// the app names in its action (built by ctlEditScheduledTask.BuildExecAction: prefix, settings file, separator, id).
namespace TELBEZO.Util.ScheduledTaskTools
{
    using System;
    using System.IO;
    using System.Linq;
    using Microsoft.Win32.TaskScheduler;
    using StringResources;

    internal static class TaskSchedulerTools
    {
        internal static TaskFolder GetOrCreateAppFolder(TaskService taskService, CallingAppSettingsDS callingAppSettingsDS)
        {
            var folderName = callingAppSettingsDS.AppSetting.Single().AppDisplayName;
            if (taskService.RootFolder.SubFolders.Exists(folderName))
            {
                return taskService.GetFolder(folderName);
            }
            return taskService.RootFolder.CreateFolder(folderName);
        }

        internal static void ResolveTaskSettings(Task task, CallingAppSettingsDS callingAppSettingsDS,
            out CallingAppSettingsDS.AppSettingRow appSettings, out string settingsXmlFileName,
            out string settingsDirectory, out string settingsTaskName)
        {
            appSettings = callingAppSettingsDS.AppSetting.Single();
            settingsDirectory = appSettings.AppSettingsFolder;
            settingsXmlFileName = string.Empty;
            settingsTaskName = string.Empty;
            if (task == null)
            {
                return;
            }
            var action = task.Definition.Actions.OfType<ExecAction>().FirstOrDefault();
            if (action == null || string.IsNullOrEmpty(action.Arguments))
            {
                return;
            }
            ParseActionArguments(action.Arguments, out settingsXmlFileName, out settingsTaskName);
        }

        internal static void ParseActionArguments(string arguments, out string settingsXmlFileName, out string settingsTaskName)
        {
            var prefix = StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13720);
            var separator = StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13726);
            var rest = arguments.StartsWith(prefix, StringComparison.Ordinal) ? arguments.Substring(prefix.Length) : arguments;
            var at = rest.LastIndexOf(separator, StringComparison.Ordinal);
            settingsXmlFileName = at < 0 ? rest : rest.Substring(0, at);
            settingsTaskName = at < 0 ? string.Empty : rest.Substring(at + separator.Length);
        }
    }
}
