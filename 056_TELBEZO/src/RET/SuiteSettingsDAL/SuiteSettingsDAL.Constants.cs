namespace TELBEZO.RET.SuiteSettingsDAL
{
    public partial class SuiteSettingsDAL
    {
        /// <summary>Separates a setting's name from its comma separated groups in a settings file line.</summary>
        internal const string ActiveDirectoryToken = "=";

        /// <summary>Separates the allowed and the denied group lists in the credentials cache file.</summary>
        internal const string CredentialsCacheFilterText = "|||";

        /// <summary>
        /// The group that every user belongs to without asking the directory: the built-in defaults
        /// give each feature to it.
        /// </summary>
        internal const string _kOnlyTakeThisBranchDuringTesting = "ALLUSERS";
    }

    /// <summary>
    /// Setting names of a suite settings file, upper case as the file's names are compared.
    /// </summary>
    internal static class ButtonNames
    {
        internal const string AllowChangingLicensingSettings = "ALLOWCHANGINGLICENSINGSETTINGS";
        internal const string AllowBorrowingAFloatingLicense = "ALLOWBORROWINGAFLOATINGLICENSE";
        internal const string AllowDownloadingLatestInstaller = "ALLOWDOWNLOADINGLATESTINSTALLER";
        internal const string AllowBuyNow = "ALLOWBUYNOW";
        internal const string AllowChangingTheSuiteEdition = "ALLOWCHANGINGTHESUITEEDITION";
        internal const string AllowManualRibbonButtonVisibilityChanging = "ALLOWMANUALRIBBONBUTTONVISIBILITYCHANGING";
        internal const string UseActiveDirectoryForRibbonButtonVisiblity = "USEACTIVEDIRECTORYFORRIBBONBUTTONVISIBLITY";
        internal const string ShowUnspecifiedRibbonButtons = "SHOWUNSPECIFIEDRIBBONBUTTONS";
    }

    /// <summary>
    /// Accessor of the hidden strings: returns a stand-in text made from the id alone.
    /// </summary>
    internal static class ResourceStrings
    {
        internal static class LookupTable
        {
            internal static string GetString(int id)
            {
                return id.ToString();
            }
        }
    }
}
