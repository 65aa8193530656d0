// Written from its callers: the texts of the settings control's checks (the library's resource texts are not in
// the tree; plain texts written from their names).
namespace TELBEZO.Util.ScheduledTaskTools
{
    internal static class OrganizationTools
    {
        internal const string AppTitle = "Scheduled Task Settings";
        internal const string ConfigFileTextBoxROOTDIREmptyErrorDescription = "The log file folder must be specified.";
        internal const string ConfigFileTextBoxROOTDIRDoesNotExistErrorDescription = "The log file folder \"{0}\" does not exist.";
        internal const string ConfigFileTextBoxMAXMODELPROCESSINGTIMEMINUTES_THRESHOLDInvalidErrorDescription = "The number of days must be a whole number.";
        internal const string ConfigFileTextBoxEMAILNOTIFYTOEmptyErrorDescription = "The e-mail recipient must be specified.";
        internal const string ConfigFileTextBoxEMAILNOTIFYTOInvalidFormatErrorDescription1 = "The e-mail address \"{0}\" is not valid.";
        internal const string ConfigFileTextBoxEXEREVITEmptyErrorDescription = "The Revit executable must be specified.";
        internal const string ConfigFileTextBoxEXEREVITEndsWithErrorDescription = "The Revit executable \"{0}\" must end with Revit.exe.";
        internal const string ConfigFileTextBoxEXEREVITBadPathErrorDescription = "The Revit executable \"{0}\" does not exist.";
        internal const string ConfigFileTextBoxEXEREVITNotFoundInstalledRevitsErrorDescription = "The Revit executable \"{0}\" is not one of the installed Revit versions.";
        internal const string ConfigFileTextBoxEXEReturnsUnsupportedVersionErrorDescription = "Revit {0} is not supported by {1}.";
        // Compared with the lower-cased path.
        internal const string REVITEXELowerCaseConfigSettingValueEnding = "revit.exe";
    }

    internal partial class ctlConfigFileProcessingSettings
    {
        private const string FolderSelectTitle = "Select the log file folder";
        private const string ComboBoxSelectFileTitle = "Select the Revit executable";
        private const string ComboBoxSelectFileFilter = "Revit executable (Revit.exe)|Revit.exe";
    }
}
