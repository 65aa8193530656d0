// Common's members the form and the core call that Common.cs does not hold, written from their callers. Most are the
// names other pieces give Common's own members (one thing, several names); the rest read the command data, the
// product data and the product's settings folder.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Revit.DashboardData;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.ParameterJammer
{
    internal static partial class Common
    {
        /// <summary>
        /// True while the form runs its commands through its external event (the form is modeless, so Revit's API is
        /// used only from the event's handler); false runs them at once.
        /// </summary>
        internal static bool ExecuteSynchronously = true;

        /// <summary>Whether the form is connected to a parameter database; this version reads a shared parameter file and connects to none.</summary>
        internal static bool Connected => false;

        /// <summary>The licence manager and whether the product is licensed (CreateLicenseManager's results).</summary>
        internal static void GetLicenseManager(out LicenseManager licenseManager, out bool licensedSuccessfully, IWin32Window window)
        {
            licenseManager = null;
            licensedSuccessfully = false;
            CreateLicenseManager(ref licenseManager, ref licensedSuccessfully, window);
        }

        internal static bool ValidateSerial(LicenseManager licenseManager) => LicenseIsValid(licenseManager);

        // The names the pieces give ShowException.
        internal static void LogException(Exception exception, string sender, IWin32Window owner) => ShowException(exception, sender, owner);
        internal static void LogEvent(Exception exception, string sender, IWin32Window owner) => ShowException(exception, sender, owner);
        internal static void GlobalExceptionHandler(Exception exception, string sender, IWin32Window owner) => ShowException(exception, sender, owner);

        /// <summary>The shared parameter file the wizard starts from (the settings' parameters file).</summary>
        internal static string GetDefaultFamilyPath() => GetParametersFilePath();
        internal static void SetDefaultFamilyPath(string path) => SetParametersFilePath(path);

        internal static DashboardDS GetCachedDashboardData() => GetDashboardDS();

        /// <summary>The dashboard data the schedule functions read is named by the product's dashboard version.</summary>
        internal static string GetConnectionString() => GetDashboardVersionToUse();
        internal static string GetBuildingCodeConnectionString() => GetDashboardVersionToUse();

        /// <summary>What the product hands the family, shared parameter file and dashboard libraries as itself.</summary>
        internal static string GetFamilyUtilsApplicationObject() => Constants.k_PARAMETER_FUNCTIONS_ID;
        internal static string GetSharedParametersFileToolsApplicationObject() => Constants.k_PARAMETER_FUNCTIONS_ID;
        internal static object GetDashboardApplicationObject() => ProductGUID;

        /// <summary>The application name the product's event logs are recorded under.</summary>
        internal static string GetEventLog() => GetSettingsProductName();

        /// <summary>The user's folder of the product: the window settings and each shared parameter's saved replacement.</summary>
        internal static string GetTELBEZODataDirectory() => ProductEditableSettingsLocationTopLevel();
        internal static string GetParameterMappingFilePath() => Path.Combine(GetTELBEZODataDirectory(), "ParameterReplacements.txt");
        internal static string SafeFileNamePrefix => GetSettingsProductName() + "_";

        /// <summary>Each command reads the families it offers afresh from the document (RevitScheduleFunctions.GetCategorizedFamilies); this version keeps no list of them to clear.</summary>
        internal static void ClearSelectableStgFamilies() { }

        internal static ExternalCommandData GetParentApplication() => PassedInCommandData;
        internal static Document GetActiveDocument(bool NewIfNew) => GetCurrentDocument(NewIfNew);

        internal static bool IsRevit2020OrLater() =>
            int.TryParse(PassedInCommandData?.Application?.Application?.VersionNumber, out int version) && version >= 2020;

        // Help and about: the product data's user guide and licensing name, the download and buy-now addresses (its
        // own, and who may use them), and the publisher's pages on its website.
        internal static string Get_HelpURLOrFilePath() => GetUserGuideLocation();
        internal static string GetListOfManuals() => GetUserGuideLocation();
        internal static ProductDeploymentData Get_AuthenticationTokenFromRevit() => ProductData;
        internal static SuiteSettingsDAL.SuiteSettingsDAL Get_AuthenticationHelper() => GetSuiteSettingsDAL();
        internal static string GetCurrentAppVersion() => ProductName;
        internal static string GetLicensingSubjectName() => ProductData.LicensingName;
        internal static string GetPublisherUrl() => "https://www.vendor.example/";
        internal static string GetPublisherSupportUrl() => "https://www.vendor.example/support/";
        internal static string GetLicensingEulaUrl() => "https://www.vendor.example/eula/";
        internal static string GetToolPrivacyPolicyUrl() => "https://www.vendor.example/privacy/";

        // Analytics: the product's tool in the product data, its command, and the Revit session.
        internal static ToolData GetTELBEZOProductIdIfExists() => ProductData.TryGetToolData(ProductGUID);
        private static CommandData MainCommand => GetTELBEZOProductIdIfExists()?.Commands?.FirstOrDefault();
        internal static Guid? AppIdIfExists => MainCommand?.Id;
        internal static string GetMainAppName() => MainCommand?.Name;
        internal static string GetAdskComponentName() => "Revit";
        internal static string GetAdskEnvironmentId() => PassedInCommandData?.Application?.Application?.VersionNumber;
        internal static string GetAdskEnvironmentName() => PassedInCommandData?.Application?.Application?.VersionName;
        internal static string GetAdskAppVersionString() => PassedInCommandData?.Application?.Application?.VersionBuild;
    }
}
