/*
 * Holds process-wide state and helpers for a Revit add-in: lazily cached product deployment data,
 * suite settings and a dashboard, the command data Revit passes in, and analytics strings assigned
 * from outside. Product name, version and free status are all read from the cached deployment data
 * for ProductGuid. Licensing builds a LicenseManager from the analytics strings and the settings
 * permissions, so those strings should be assigned before CheckProduct runs. The command checks
 * and document lookup rely on SetCommandData having stored the Revit command data first. Errors
 * from licensing and support are wrapped by ShowException and shown in a shared exception dialog.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.RET.LengthCalculator.Properties;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;


namespace TELBEZO.RET.LengthCalculator
{
  using Resources = TELBEZO.RET.LengthCalculator.Properties.Resources; // not the licensing client's TELBEZO.Resources namespace
  internal static class Common
  {
    internal static bool AreWeLoadedInTheRevitProcess = true;

    internal static string CPN_UPDATE_URL = "https://productsite.vendor.example/Services/Software/Update";

    internal static string CPN_UPDATE_URL_TESTING = "https://productsite.vendor.example/Services/Software/Update";

    internal static string CPN_UPDATE_TEST_FILENAME = "https://production.vendor.example/ProductLogs/TELBEZO.Common.CPNUpdateService.Test.reg";

    internal static bool IgnoreProfileCheck = true;
    internal static bool bRegistryChecked = false;
    /// <summary>
    /// Key used for every lookup in the deployment data and passed to the license manager;
    /// GetProductVersion, IsProductFree and GetProductName all depend on it matching an entry.
    /// </summary>
    internal static Guid ProductGuid = new Guid("57399411-B3F0-4c50-BBFE-5F66E436867A");

    static DashboardDS g_tmpDashboard2;

    static ProductDeploymentData g_ProductDeploymentData;
    
    /// <summary>
    /// Loads the deployment data once from the folder holding this assembly and caches it for the
    /// rest of the process; nothing resets the cache, so later changes on disk are not seen.
    /// </summary>
    internal static ProductDeploymentData GetProductDeploymentData()
    {
      if (g_ProductDeploymentData == null)
      {
        g_ProductDeploymentData = ProductDeploymentData.LoadFromProductFolder(Resources.ProductFolderName, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
      }

      return g_ProductDeploymentData;
    }

    internal static string GetProductVersion()
    {
      return GetProductDeploymentData().GetDescription(ProductGuid);
    }

    internal static bool IsProductFree()
    {
      return GetProductDeploymentData().IsFree(ProductGuid);
    }

    internal static string GetProductName()
    {
      // Remove the trailing version (which happens to be increased) 
      // And also replace the word "Calculator" with "Line" (the products name will not be updated with new versions)
      return GetProductDeploymentData().GetName(ProductGuid).Replace("(2020)", "").Replace("Calculator", "Line");
    }



    /// <summary>
    /// Built on first access with the fixed CurrentRevitYear and then cached, so every caller
    /// shares one prepopulated dashboard instance.
    /// </summary>
    internal static DashboardDS Dashboard_loadedRevitFamilies
    {
      get
      {
        if (g_tmpDashboard2 == null)
        {
          DashboardDSFactory dashboardFactory = new DashboardDSFactory("TmpLoadedRevitFamilies_");

          int currentRevitYear = CurrentRevitYear;

          g_tmpDashboard2 = dashboardFactory.CreateAndPrePopulateDashboardDS(currentRevitYear);
        }
        return g_tmpDashboard2;
      }
    }


    internal static int CurrentRevitYear
    {
      get
      {
        return 2020;
      }
    }

    internal static string GetAppDataFolderForThisApp()
    {
      // The folder sits under the roaming application data path and is named after GetProductName,
      // so it follows that name's substitutions.
      string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"TELBEZO Software\" + GetProductName());
      if (!Directory.Exists(folder))
      {
        try
        {
          // A failed create is swallowed, so callers get the path back even when the folder does
          // not exist and must handle that themselves.
          Directory.CreateDirectory(folder);
        }
        catch { }
      }

      return folder;
    }


    private static ExternalCommandData g_commandData = null;

    internal static ExternalCommandData CommandData => g_commandData;

    /// <summary>
    /// Must be called with Revit's command data before CheckIfRevitAndLengthCalculatorFormExist or
    /// GetAplicationDocument can succeed.
    /// </summary>
    internal static void SetCommandData (ExternalCommandData data)
    {
      g_commandData = data;
    }

    static string m_strApplicationStringForAnalytics;

    internal static string g_strApplicationStringForAnalytics
    {
      set { m_strApplicationStringForAnalytics = value; }
      get { return m_strApplicationStringForAnalytics ; }
    }

    static string m_strSupportEmail;

    internal static string SUPPORT_EMAIL
    {
      set { m_strSupportEmail = value; }
      get { return m_strSupportEmail; }
    }

    static string m_strProductTokenForAnalytics;

    internal static string g_strProductTokenForAnalytics
    {
      set { m_strProductTokenForAnalytics = value; }
      get { return m_strProductTokenForAnalytics; }
    }

    static string m_strApplicationVersionForAnalytics;

    internal static string g_strApplicationVersionForAnalytics
    {
      set { m_strApplicationVersionForAnalytics = value; }
      get { return m_strApplicationVersionForAnalytics; }
    }

    /// <summary>
    /// Any exception from the deployment data becomes an empty string, so callers must treat empty
    /// as no user guide.
    /// </summary>
    internal static string GetUserGuideLocation()
    {
      string userGuideLocation = string.Empty;
      try
      {
        userGuideLocation = GetProductDeploymentData().GetUserGuideLocation();
      }
      catch
      {
        userGuideLocation = string.Empty;
      }
      return userGuideLocation;
    }


    internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL m_suiteSettingsDAL;

    internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL SuiteSettingsDALForRevit
    {
      // instantiate it upon first call to get or set it is accessed
      get
      {
        if (m_suiteSettingsDAL == null)
        {
          // Created on first read, keyed by this name and the assembly's folder; CheckProduct
          // reads three permission flags from it.
          m_suiteSettingsDAL = new TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL("TELBEZO.RET.LengthCalculator", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        }
        return m_suiteSettingsDAL;
      }
    }


    internal static string GetAuthenticationEndPoint()
    {
      return @"https://production.vendor.example//Services/Accounts/Authentication.svc";
    }

    internal static string GetAuthenticationEndPointProd()
    {
      return @"https://productsite.vendor.example/Services/Accounts/Authentication.svc";

    }

    internal static void CheckProduct (ref LicenseManager lm, ref bool hasValidLicense, IWin32Window form = null)
    {
      try
      {
        // Reset first, so any early return or exception leaves the caller with false.
        hasValidLicense = false;

        string location = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        LicenseManagerParams licenseManagerParams = new LicenseManagerParams(
        ProductGuid,
        location, 
        AuthenticationEnvironment.Production,
        TelbezoEnvironment.Live,
        Common.g_strApplicationStringForAnalytics,
        Common.g_strProductTokenForAnalytics,
        Common.g_strApplicationVersionForAnalytics,
        Assembly.GetExecutingAssembly(),
        form,
        SuiteSettingsDALForRevit.CurrentUserIsAllowedToChangeLicenseSettings(),
        SuiteSettingsDALForRevit.CurrentUserIsAllowedToBorrowAFloatingLicense(),
        SuiteSettingsDALForRevit.CurrentUserIsAllowedToBuyNow());
        // The manager is assigned to the ref argument before the license query, so the caller
        // receives it even if GetProductLicense then throws.
        lm = new LicenseManager(Common.GetAuthenticationEndPointProd(), licenseManagerParams, false);
        LicenseType licenseType = lm.GetProductLicense();
        switch (licenseType)
        {
          // An unknown license type disposes and clears the manager, leaving the caller with null;
          // HasValidLicense then falls back to the free-product check.
          case LicenseType.unknown:
            lm.Dispose();
            lm = null;
            return;
          case LicenseType.trial:
          case LicenseType.float_license:
          // Every other license type, trial, floating or any unlisted value, counts as valid.
          default:
            hasValidLicense = true;
            return;
        }
      }
      catch (Exception ex)
      {
        // Failures are shown to the user rather than rethrown; the dialog gets no owner window
        // even when form was supplied.
        Common.ShowException(ex, "Validate License Aggregator Error", null);
      }
    }

    internal static bool HasValidLicense (LicenseManager lm)
    {
      // STOP Thinking the fallacy lm != null means we have a valid license!
      if (lm == null)
      {
        // A null manager is valid only when the deployment data marks the product as free.
        return IsProductFree();
      }
      // Asks the manager to re-check validity on every call instead of trusting an earlier result.
      return lm.IsLicenseStillValid(true).IsStillValid == true;
    }
    internal static void CheckIfRevitAndLengthCalculatorFormExist()
    {
      if (g_commandData == null)
      {
        // The checks run in order from command data down to the active document, so the first
        // missing link decides which message is thrown.
        throw new Exception(Resources.Msg_ErrorLoadingAPluginCommand);
      }

      if (g_commandData.Application == null)
      {
        throw new Exception(Resources.Msg_ErrorApplicationStp);
      }

      if (g_commandData.Application.ActiveUIDocument == null)
      {
        throw new Exception(Resources.Msg_ErrorActiveUIDocumentNotFound);
      }

      // Throws for a non-family document when IgnoreProfileCheck is set, and for a non-family document
      // when bRegistryChecked is set; with the initial values only the first check can fire.
      if (g_commandData.Application.ActiveUIDocument.Document.IsFamilyDocument == false && Common.IgnoreProfileCheck)
      {
        throw new Exception(Resources.ExceptionMsg_ApplicationDocNotFoundMustBeFamilyDoc);
      }

      if (g_commandData.Application.ActiveUIDocument.Document.IsFamilyDocument == false && Common.bRegistryChecked)
      {
        throw new Exception(Resources.ErrorMsg_NoActiveFamilyDocument);
      }

      // The analytics application string must equal this exact literal, otherwise the check throws
      // even when the document checks pass.
      if (Common.g_strApplicationStringForAnalytics != @"Revit Length Line")
      {
        throw new Exception("GetApplicationName() FAILED to match");
      }
    }


    internal static Autodesk.Revit.DB.Document GetAplicationDocument(bool showError)
    {
      Document doc = null;
      // Walks the chain one link at a time so that a null anywhere yields a null document instead
      // of an exception.
      if (Common.CommandData != null
        && Common.CommandData.Application != null
        && Common.CommandData.Application.ActiveUIDocument != null
        && Common.CommandData.Application.ActiveUIDocument.Document != null)
      {
        doc = Common.CommandData.Application.ActiveUIDocument.Document;
      }

      if (doc == null && showError)
      {
        // The dialog appears only when showError is true; the caller still gets null back either
        // way.
        TaskDialog.Show(Resources.Msg_ErrorCommDataNull, Resources.Msg_ErrorApplicationPropNullOrEmpty, TaskDialogCommonButtons.Ok);
      }

      return doc;
    }

    internal static void ShowException(Exception ex, string strMsgDetails, IWin32Window form)
    {
      Exception fullEx = null;
      // Null, empty or whitespace-only details pass the original exception through unchanged.
      if (String.IsNullOrEmpty(strMsgDetails) || String.IsNullOrEmpty(strMsgDetails.Trim()))
      {
        fullEx = ex;
      }
      else
      {
        // Otherwise the details and the original message are combined through the resource format,
        // and the original is kept as the inner exception.
        fullEx = new Exception(String.Format(Resources.ErrorFormatMessage, strMsgDetails, ex.Message), ex);
      }
      ExceptionDialog.ShowDialog(fullEx, GetProductName(), System.Reflection.Assembly.GetExecutingAssembly(), Common.g_strApplicationStringForAnalytics, Common.g_strProductTokenForAnalytics, Common.g_strApplicationVersionForAnalytics, form);
    }

    internal static void ContactSupport(TELBEZOSupportType supportType, IWin32Window owner)
    {
      try
      {
        // The subject joins the deployment data's Name with the product name, for example "A - B".
        string subject = GetProductDeploymentData().Name + " - " + GetProductName();
        TELBEZOSupport.ContactSupport(supportType, Common.SUPPORT_EMAIL, subject, System.Reflection.Assembly.GetExecutingAssembly());
      }
      catch (Exception ex)
      {
        // Support failures are reported through the exception dialog with the caller's owner
        // window instead of propagating.
        Common.ShowException(ex, Resources.DetailsMsg_SupportProblem, owner);
      }
    }
  }

}
