namespace TELBEZO.CIM.LayerBoss
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using TELBEZO.Products.Data;
    using TELBEZO.Util.CommonDialogs;
    using LicenseManager = TELBEZO.RET.AppLicensing.LicenseManager;

    /// <summary>
    /// The members LayerBoss's forms call under their own names: the same licensing, session, error, support and
    /// product details as the members beside them, and the names their lists and settings use.
    /// </summary>
    static partial class Common
    {
        // What the forms' drawing lists and layer filter lists show for the current drawing and for no filter.
        internal static string thisDwgItemName => CurrentDrawing;
        internal static string CurrentDrawingItem => CurrentDrawing;
        internal static string AllLayersFilterName => FilterNone;
        internal static string PD_TEMPLATE_LOC_USERDEFINED => CurrentDrawing;

        // The kind of file last picked (UserSettings.DrawingSelectionDefault) and the filter offering both.
        internal const string dwgConfigSetting = "Drawing";
        internal const string drawingConfigSetting = "Template";
        internal const string dwgFileFilterString = "Drawing (*.dwg)|*.dwg|Drawing Template (*.dwt)|*.dwt";

        // Where feature requests and bug reports are sent.
        internal const string RequestTechnicalHelpFormTextResource = "mailto://wishlist@software.example";
        internal const string ReportBugFormTextResource = "mailto://bugreports@software.example";

        // The drawing layer columns under the names the report forms use.
        internal static string[] TELBEZO_HEADERS => DrawingLayersColumnHeaders;
        internal static int LINETYPE_COL => LAYER_LINETYPE;
        internal static int LINEWEIGHT_COL => LAYER_LINEWEIGHT;
        internal static int OBJECT_VIS_COL => LAYER_TRANSPARENCY;
        internal static int SCALETYPE_COL => LAYER_PLOTSTYLE;

        #region Licensing
        internal static void CheckLicense(ref LicenseManager licenseManager, ref bool licenseAcquired) => InitializeLicensing(ref licenseManager, ref licenseAcquired);
        internal static void CheckForLicensedCopy(ref LicenseManager licenseManager, ref bool licenseAcquired) => InitializeLicensing(ref licenseManager, ref licenseAcquired);
        internal static void InitializeLicenseManager(ref LicenseManager licenseManager, ref bool licenseAcquired) => InitializeLicensing(ref licenseManager, ref licenseAcquired);
        internal static void OpenProgramSettings(ref LicenseManager licenseManager, ref bool licenseAcquired) => InitializeLicensing(ref licenseManager, ref licenseAcquired);

        internal static bool CheckLicense(LicenseManager licenseManager) => LicenseIsStillValid(licenseManager);
        internal static bool IsThisAValidLicensedCopy(LicenseManager licenseManager) => LicenseIsStillValid(licenseManager);

        // A free product has no licensing to change or buy, so the forms hide those menu items for it.
        internal static bool HasProjectMembership() => AmIFree;
        internal static bool IsPrerequisiteAppLicensingLbVersionInstalled() => AmIFree;
        internal static bool IsSubscriptionVersion() => AmIFree;
        internal static bool IsLicensingMenuHidden() => AmIFree;
        internal static bool IsBasic() => AmIFree;

        internal static void ShowLicenseInformationForm(LicenseManager licenseManager) => licenseManager.ShowLicenseInformation();
        #endregion

        #region Sessions
        internal static void StartAnalytics() => StartSession();
        internal static void StartTracking() => StartSession();
        internal static void UpdateStatusBar() => StartSession();
        internal static void SetDocumentLocks() => StartSession();
        internal static void EndAnalytics() => EndSession();
        internal static void StopTracking() => EndSession();
        internal static void UpdateObjectHandlesReference() => EndSession();
        internal static void ClearDocumentLocks() => EndSession();
        #endregion

        #region Errors and support
        internal static void ShowError(Exception ex, string actionBeingTaken, IWin32Window parentWindow) => ShowException(ex, actionBeingTaken, parentWindow);
        internal static void HandleException(Exception ex, string actionBeingTaken, IWin32Window parentWindow) => ShowException(ex, actionBeingTaken, parentWindow);
        internal static void TopLevelExceptionHandler(Exception ex, string actionBeingTaken, IWin32Window parentWindow) => ShowException(ex, actionBeingTaken, parentWindow);
        internal static void ShowErrorDialog(Exception ex, string actionBeingTaken, IWin32Window parentWindow) => ShowException(ex, actionBeingTaken, parentWindow);

        internal static void ShowSupport(TELBEZOSupportType supportType, IWin32Window parentForm) => ContactSupport(supportType, parentForm);
        internal static void LaunchWebPageInBrowser(TELBEZOSupportType supportType, IWin32Window parentForm) => ContactSupport(supportType, parentForm);

        internal static void ShowGettingStarted(LicenseManager licenseManager) => UserGuideFunctions.ShowUserGuide(GetUserGuideLocation(), null);
        #endregion

        #region Product details
        internal static string GetProductName() => GetApplicationDisplayName();
        internal static string GetGenericProductName() => GetApplicationDisplayName();
        internal static string GetProductTitle() => GetApplicationDisplayName();
        internal static string GetFullProductName() => GetApplicationDisplayName();
        internal static string GetProductDescription() => ApplicationDescription;

        internal static string GetProductVersion() => GetAssemblyVersion();
        internal static string GetProductReleaseVersion() => GetAssemblyVersion();
        internal static string GetAssemblyVersion() =>
            FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion ?? Assembly.GetExecutingAssembly().GetName().Version.ToString();

        internal static string GetProductReleaseDate() => File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location).ToShortDateString();
        internal static string GetProductReleaseNotesLastRevisedDate() => GetProductReleaseDate();
        internal static string GetCopyright() => FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).LegalCopyright ?? string.Empty;
        internal static string GetCompanyName() => FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).CompanyName ?? string.Empty;

        internal static string GetAcadVersion() => Version;
        internal static string GetAutoCADApplicationVersion() => Version;
        // The about box of the drawing report shows these in the host build's and language's places.
        internal static string GetLicenseType() => AutoCADVersionBuild;
        internal static string GetSerialNumber() => AutoCADLanguage;

        // The forms open the user guide from these.
        internal static string GetUserGuidePath() => GetUserGuideLocation();
        internal static string GetUserGuideName() => GetUserGuideLocation();
        internal static string GetUserDocFileNameWithoutExtension() => GetUserGuideLocation();
        internal static string GetProduct() => GetUserGuideLocation();
        internal static string GetProductGuid() => GetUserGuideLocation();

        // The forms read the buy-now and latest-installer addresses from these.
        internal static ProductDeploymentData GetProductInfo() => ProductData;
        internal static ProductDeploymentData GetUpdater() => ProductData;
        internal static ProductDeploymentData GetLicensingInfo() => ProductData;
        internal static ProductDeploymentData GetLatestAppLicensingLbVersion() => ProductData;
        internal static ProductDeploymentData GetApplicationDB() => ProductData;
        #endregion

        #region User settings file
        internal static string getAppDataFolder() => GetUserSettingsFolder();
        internal static string getAssemblyName() => Assembly.GetExecutingAssembly().GetName().Name;
        #endregion
    }
}
