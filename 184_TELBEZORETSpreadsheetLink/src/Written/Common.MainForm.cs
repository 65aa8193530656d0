// Common's members FormMain's pieces call and no piece holds (group 21d), written from their callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class Common
    {
        // A schedule's element id: the multi-category test the pieces use under these names (its ParameterValue
        // fields, its schedule fields).
        internal static bool IsMultiCategoryScheduleElement(int? elementId) => elementId.HasValue && IsMultiCategorySchedule(elementId.Value);
        internal static bool IsElementCategoryID(int elementId) => IsMultiCategorySchedule(elementId);

        // A category's cached project data (the DashboardDS cache, keyed by id and types flag).
        internal static bool CategoryExists(int categoryId, bool isTypesOnly) => DoesCachedDashboardDSObjectExist(categoryId, isTypesOnly);
        internal static void PrepareCategory(int categoryId, bool isTypesOnly) => RemoveCachedDashboardDSObject(categoryId, isTypesOnly);

        // The spreadsheet window: the "extended app" and the "spreadsheet refresh" object the pieces ask for.
        internal static FormSpreadSheet GetMainExtendedApp() => FormSpreadsheet;
        internal static FormSpreadSheet GetExecuteSpreadsheetRefresh() => FormSpreadsheet;
        /// <summary>Express mode done: the spreadsheet window is closed (reading FormSpreadsheet makes a new one).</summary>
        internal static void DestroySpreadsheetRefreshObject()
        {
            FormSpreadSheet form = FormSpreadsheet;
            if (form != null && !form.IsDisposed)
            {
                form.SetCloseAllowed(true);
                form.Close();
            }
        }
        internal static ProjectSpecificStaticData GetProjectSpecificStaticData() => new ProjectSpecificStaticData();
        internal static ProjectDataAccessor GetMainUtilityInstance() => ProjectDataAccessor;

        // Caches emptied when the form closes.
        private static readonly Dictionary<int, Autodesk.Revit.DB.Element> _elementCache = new Dictionary<int, Autodesk.Revit.DB.Element>();
        internal static Dictionary<int, Autodesk.Revit.DB.Element> GetElementCache() => _elementCache;
        internal static Dictionary<string, Autodesk.Revit.DB.Parameter> ParameterCache { get; } = new Dictionary<string, Autodesk.Revit.DB.Parameter>();

        // The About box's data.
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL GetTELBEZOUserAccountManager() => TELBEZOSettings();
        internal static TELBEZO.Products.Data.ProductDeploymentData GetTELBEZOClient() => ProductPathAndDeploymentData;
        internal static string GetDeveloper() => CurrentProductDescription;
        internal static string GetSupport() => GetUserGuideLocation();

        /// <summary>Express mode's licence: the same licence check as the form's (the licence manager's answer).</summary>
        internal static bool IsRPEnterpriseSystemLicensed()
        {
            TELBEZO.Licensing.Client.LicenseManager licenseManager = LicenseManager;
            bool valid = false;
            CheckIfUserHasLicenseForProduct(ref licenseManager, ref valid);
            return valid && LicenseIsValidForRevitSession(licenseManager);
        }

        // The analytics session's data (FormMain starts the session only when both ids are known); the app configuration
        // is the product's deployment data, whose id and name the session's product info takes.
        internal static TELBEZO.Products.Data.ProductDeploymentData GetAppConfiguration() => ProductPathAndDeploymentData;
        internal static Guid? ProductId => ProductIdGuid == Guid.Empty ? (Guid?)null : ProductIdGuid;
        internal static string GetRevitBaseVersion() => Document?.Application?.VersionNumber ?? string.Empty;
        internal static string GetRevitBaseVersionName() => Document?.Application?.VersionName ?? string.Empty;
        internal static string GetUserCountry() => RegionInfo.CurrentRegion.TwoLetterISORegionName;
        internal static string GetUserLanguage() => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        internal static string GetAutodeskLanguage() => CultureInfo.CurrentUICulture.Name;
        /// <summary>Revit 2019 and later have the new user interface.</summary>
        internal static bool IsRevitNewUI() => int.TryParse(GetRevitBaseVersion(), out int version) && version >= 2019;
    }

    /// <summary>The project's workbook name the schedule sort looks its worksheet up by.</summary>
    internal sealed class ProjectSpecificStaticData
    {
        internal string WorksheetName() => Common.FormSpreadsheet?.GetActiveWorkbook()?.FullName ?? string.Empty;
    }
}
