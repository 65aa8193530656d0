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
        /// Nothing in this class assigns this field, so it stays null unless set from elsewhere;
        /// every member that reads ProductData then throws a NullReferenceException.
        /// </summary>
        static object m_ProductData = null;
        internal static ProductDeploymentData ProductData
        {
            get
            {
                // Casts the stored object; a null field casts to null rather than failing here, so
                // the failure surfaces in the caller.
                return (ProductDeploymentData)m_ProductData;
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
        /// Program passes this as the caption of every error box, including the one inside its
        /// catch block; if it throws there, that exception escapes Main.
        /// </summary>
        internal static string GetApplicationDisplayName()
        {
            return ProductData.GetName(ToolId);
        }


        #region Functions: Initialize Licensing
        /// <summary>
        /// Both ref arguments are left unchanged by this body, so licenseAcquired keeps whatever
        /// value the caller passed in.
        /// </summary>
        internal static void InitializeLicensing(ref LicenseManager licenseManager, object revitVersion, ref bool licenseAcquired, IWin32Window ownerForm = null)
        {
        }
        #endregion

    }
}
