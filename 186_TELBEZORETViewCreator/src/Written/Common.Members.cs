using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.Licensing.Client;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>Common's members that its callers use and no file holds, written from their calls.</summary>
    internal static partial class Common
    {
        /// <summary>The product's name where a constant is needed (the log's tag).</summary>
        internal const string ProductConstant = "TELBEZO.RET.ViewCreator";

        internal static string ProductAssemblyName => Assembly.GetExecutingAssembly().GetName().Name;

        internal static string NewTransactionFailureMessage => "The transaction could not be started.";

        internal const string THIS_FUNCTION_ONLY_WORKS_WITH_LEVELS_AND_VIEWS = "This function only works with levels and views.";

        internal const string BRILALIO_TOOL_SET_PARAMETER = "BRILALIO Tool Set";

        internal const string BRILALIO_SHARED_PARAMETER_FILE_PATH_NAME = "TELBEZO.RET.ViewCreator";

        internal const string BRILALIO_SHARED_PARAMETER_FILENAME = "BRILALIOSharedParameters.txt";

        /// <summary>Set by the command: true when the application started, so the form runs modeless through its external event.</summary>
        internal static bool UseExternalEvent { get; set; }

        /// <summary>
        /// The licence check as the form calls it: the flag says whether the licence is valid (SetupLicensing's says
        /// whether it is not).
        /// </summary>
        internal static void CheckLicense(ref LicenseManager licenseManager, ref bool isValidLicense, IWin32Window owner)
        {
            bool licenseInvalid = false;
            SetupLicensing(ref licenseManager, ref licenseInvalid, owner);
            isValidLicense = !licenseInvalid;
        }

        /// <summary>Nothing in the stand-in host carries a licence built into it.</summary>
        internal static bool CheckIfIntegratedLicenseValidInCurrentVersionOfCADSoftware() => false;

        /// <summary>A command runs only while the licence still holds.</summary>
        internal static bool AreAllFormClosingEventsCompleted(LicenseManager licenseManager) => IsLicenseValid(licenseManager);

        internal static string GetSettingsPath() => GetUserDataDirectory();

        internal static string CompareVersion() => CommandData?.Application?.Application?.VersionNumber ?? string.Empty;

        internal static string CustomerSupportAddress() => GetHelpFileUrl();

        internal static string GetRevitVersionName() => CommandData.Application.Application.VersionName;

        internal static string GetRevitProductName() => CommandData.Application.Application.VersionName;

        internal static string GetRevitSubVersionNumber() => CommandData.Application.Application.SubVersionNumber;

        internal static string GetRevitLanguageName() => CommandData.Application.Application.Language.ToString();

        internal static string GenerateNonUniqueViewNameExceptionMessage(string viewName) => $"A view named \"{viewName}\" already exists.";

        internal static string GenerateViewSheetNumberExistenceExceptionMessage(string sheetNumber) => $"A sheet numbered \"{sheetNumber}\" already exists.";

        /// <summary>The phase abbreviations of the shared dataset are kept in the document.</summary>
        internal static void SaveExtensibleStorage()
        {
            Autodesk.Revit.DB.Document document = GetRevitDocument(false);
            if (document != null)
            {
                DataStorageFunctions.RegisterPhaseAbbreviationDS(document, ViewCreatorDS.PhaseAbbreviation);
            }
        }
    }
}
