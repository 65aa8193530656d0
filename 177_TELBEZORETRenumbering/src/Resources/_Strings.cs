using System.Resources;

namespace TELBEZO.RET.Renumbering
{
    /// <summary>
    /// Names and settings texts of the add-in (their resource file is missing; written with the names its callers read).
    /// </summary>
    internal static class _Strings
    {
        private static readonly ResourceManager Resources = new ResourceManager("TELBEZO.RET.Renumbering.Resources._Strings", typeof(_Strings).Assembly);

        internal static string AuthenticationProviderName => Resources.GetString("AuthenticationProviderName");

        internal static string BugReportProductName => Resources.GetString("BugReportProductName");

        internal static string DefaultSuiteDefinitionName => Resources.GetString("DefaultSuiteDefinitionName");

        internal static string DeploymentProductsFolderLocation => Resources.GetString("DeploymentProductsFolderLocation");

        internal static string SupportedRevitVersion => Resources.GetString("SupportedRevitVersion");

        internal static string UnsupportedRevitVersionMessage => Resources.GetString("UnsupportedRevitVersionMessage");

        internal static string TELBEZOFolderName => Resources.GetString("TELBEZOFolderName");
    }
}
