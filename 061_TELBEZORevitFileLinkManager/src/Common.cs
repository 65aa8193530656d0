using System;
using System.Windows.Forms;

using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Licensing.Utilities;

using TELBEZO.Util.DebugTools;
using TELBEZO.Analytics.Shared;
using TELBEZO.Client.Shared;

using TELBEZO.Analytics.Client;
using TELBEZO.Revit.AuthKeys;

namespace TELBEZO.Revit.FileLinkManager
{
    /// <summary>
    /// Static helpers shared by the application: tool identity, authorization keys, install folder
    /// and product data.
    /// </summary>
    class Common
    {

        internal static object BUTTON_ID = "FileLinkManager";
        internal static Guid ToolId = new Guid("8981B1CA-084B-4F83-8BDD-35FACC46BB6E");

        // Application Keys
        internal static string GetRevitFileReaderAuthorizationKey() { return AuthorizationToken.GetRevitFileReaderAuthorizationKey(); }
        internal static string GetRevitConfigurationAuthorizationKey() { return AuthorizationToken.GetRevitConfigurationAuthorizationKey(); }
        internal static string GetLinkUtilsAuthorizationKey() { return AuthorizationToken.GetRevitLinkUtilsAuthorizationKey(); }
        internal static string GetApplicensingUtilsAuthorizationKey() { return AuthorizationToken.GetApplicensingUtilsAuthorizationKey(); }
        internal static string GetLicensingAuthorizationKey() { return AuthorizationToken.GetRevitLicensingAuthorizationKey(); }

        internal static string GetLatestInstalledBIMManagerSuiteFolder()
        {
            return LatestBuildInformation.GetLatestInstalledBIMManagerSuiteInstallationDir();
        }


        #region Product Data
        /// <summary>
        /// Set on the first read of ProductData from the product data (ProductData.pdd) beside the program.
        /// </summary>
        static object m_ProductData = null;
        internal static ProductDeploymentData ProductData
        {
            get
            {
                return (ProductDeploymentData)(m_ProductData ?? (m_ProductData = ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER",
                    System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location))));
            }
        }
        #endregion


        /// <summary>
        /// Reads through ProductData, so it fails the same way when product data has not been set.
        /// </summary>
        internal static string ApplicationDescription
        {
            get
            {
                return ProductData.GetDescription(ToolId);
            }
        }

        internal static bool AmIFree
        {
            get
            {                
                return ProductData.IsFree(ToolId);                                    
            }
        }
        /// <summary>
        /// Program passes this as the caption of its error boxes; it throws without the product data, so
        /// the box of Program's catch block is captioned with the program's own name.
        /// </summary>
        internal static string GetApplicationDisplayName()
        {
            return ProductData.GetName(ToolId);
        }


        #region Functions: Initialize Licensing
        /// <summary>
        /// Asks the licence manager for a licence of this tool for the Revit version; licenseAcquired
        /// is true only when one was granted.
        /// </summary>
        internal static void InitializeLicensing(ref LicenseManager licenseManager, object revitVersion, ref bool licenseAcquired, IWin32Window ownerForm = null)
        {
            licenseAcquired = false;
            licenseManager = new LicenseManager(GetLicensingAuthorizationKey(), new LicenseManagerParams(ToolId,
                System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production, TelbezoEnvironment.Production, revitVersion.ToString(), "", "",
                System.Reflection.Assembly.GetExecutingAssembly(), ownerForm, true, true, true));
            if (licenseManager.GetProductLicense() == LicenseType.Unknown)
            {
                licenseManager.Dispose();
                licenseManager = null;
                return;
            }
            licenseAcquired = true;
        }
        #endregion

    }
}
