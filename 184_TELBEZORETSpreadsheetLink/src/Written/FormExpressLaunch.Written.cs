// FormExpressLaunch's answers under the names FormMain reads them by: the launch type, the settings file chosen, and
// the settings (as XML) of the project entry chosen.
namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormExpressLaunch
    {
        internal LaunchType GetLaunchType() => LaunchType;
        internal string GetExcelSettingsFile() => FileName;
        internal string GetPrevOpenedProject() => SettingsXml;
    }
}
