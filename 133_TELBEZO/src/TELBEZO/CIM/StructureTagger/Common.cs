/*
 * Holds the shared state and helpers of an AutoCAD add-in: host version and language checks,
 * product deployment data, licensing, analytics and error and support dialogs.
 * LoadApplicationVersionInfo reads the running AutoCAD's version and language into private static
 * fields and throws when they fall outside the supported range. The other helpers read those
 * fields back for labels, license parameters and analytics. EnsureLicensed acquires a license into
 * the static licenseManager and then starts an analytics session. ShutdownLicensing ends that
 * session and disposes the manager, so it is meant to run after EnsureLicensed.
 */
using System;
using System.IO;
using System.Reflection;

using System.Windows.Forms;

using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;



namespace TELBEZO.CIM.StructureTagger
{
   /// <summary>
   /// Static state shared by the whole add-in, and nothing here locks it. The version fields stay
   /// null until LoadApplicationVersionInfo runs, so helpers that build labels or license
   /// parameters before then get null parts.
   /// </summary>
   internal static class Common
   {
      internal static Boolean IsLicenseChecked;

      internal static string AppTitle = "";
      internal static string DefaultProductName = "7.65.2.1";

      internal static Guid ProductGuid = new Guid("00000000-0000-0000-0000-000000000000");
      /// <summary>
      /// Lazy cache for GetProductDeploymentData. Once loaded, it is never reset.
      /// </summary>
      private static ProductDeploymentData _productDeploymentData = null;

      /// <summary>
      /// Set by EnsureLicensed through TryAcquireLicense. It stays null when the license type is
      /// Unknown. ShutdownLicensing disposes and clears it.
      /// </summary>
      internal static LicenseManager licenseManager = null;

      internal static string AppDataFolder = "";

      internal static string ProductDisplayName = "";

      private static string _processDisplayName = null;
      private static string _processProductVersion = null;
      private static string _processMajorVersion = null;
      private static string _processMinorVersion = null;
      private static string _autocadLocale = null;
      private static IAppAnalyticsClient _telbezoAnalyticsClient = null;

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static string GetProductDescription()
      {
         return GetProductDeploymentData().GetDescription(ProductGuid);
      }   
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool IsProductFree()
      {
         return GetProductDeploymentData().IsFree(ProductGuid);
      }
      /// <summary>
      /// Loads the deployment data on the first call from the folder holding this assembly. Later
      /// calls return the same instance. A load failure propagates to the caller, and the cache
      /// stays null so the next call tries again.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static ProductDeploymentData GetProductDeploymentData()
      {
         if (_productDeploymentData == null)
         {
            _productDeploymentData = ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
         }//end if

         return _productDeploymentData;
      }

      /// <summary>
      /// Any exception, including one raised while loading the deployment data, turns into an empty
      /// string, so callers must treat "" as "no guide available".
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static string GetUserGuideLocationSafe()
      {
         string userGuideLocation;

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
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static string GetDefaultProductName()
      {
         return "7.65.2.1";
      }
      /// <summary>
      /// The getter and setter pairs below store into private fields. Each getter returns exactly
      /// what its same-named setter last stored, or null before any set.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static string ApplicationName()
      {
         return _processDisplayName;
      }
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ApplicationName(string a)
      {
         _processDisplayName = a;
      }
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static string ApplicationBuild()
      {
         return _processProductVersion;
      }
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ApplicationBuild(string a)
      {
         _processProductVersion = a;
      }
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static string ApplicationMinorVersion()
      {
         return _processMajorVersion;
      }
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ApplicationMinorVersion(string a)
      {
         _processMajorVersion = a;
      }
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static string ApplicationMajorVersion()
      {
         return _processMinorVersion;
      }
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ApplicationMajorVersion(string a)
      {
         _processMinorVersion = a;
      }
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static string ApplicationCultureName()
      {
         return _autocadLocale;
      }
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ApplicationCultureName(string a)
      {
         _autocadLocale = a;
      }
      /// <summary>
      /// Joins name, major and minor with a trailing slash. With a major of 22 and a minor of 0 it
      /// yields "name/22/0/".
      /// </summary>
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static string GetApplicationFullVersionLabel()
      {
         return ApplicationName() + "/" + ApplicationMajorVersion() + "/" + ApplicationMinorVersion() + "/";
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static string GetEnvironmentLabel()
      {
         return "https://servicedesk.example/rest/servicedeskapi/request";
      }
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static string GetLicenseManagerKey()
      {
         return "<LICENSE_MANAGER_KEY>";
      }
      /// <summary>
      /// Must run before licensing, analytics or dialogs, since those read the values stored here.
      /// It throws on an incompatible host, so the caller should stop loading on any exception.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void LoadApplicationVersionInfo()
      {
         ApplicationName("AutoCAD 2021 or Civil 3D 2021");

         string productCompatibility = "21.0-23.1 (English)";

         // Populate product process version attributes
         ApplicationMajorVersion(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major.ToString());
         ApplicationMinorVersion(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor.ToString());
         ApplicationBuild(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build.ToString());
         // The LCID's English culture name is stored, for example "English (United States)" for
         // 1033. That is why the check below uses StartsWith rather than equality.
         ApplicationCultureName(new System.Globalization.CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid).EnglishName);

         // This builds the text "{major} v{minor}" from the getters, for example "24 v1", for the message.
         string processInformation = string.Format("{0} v{1}", ApplicationMajorVersion(), ApplicationMinorVersion());

         // The host's major.minor must lie in productCompatibility's range ("21.0-23.1") and its
         // language must be the one named in brackets ("English"), or loading throws.
         string[] range = productCompatibility.Split(' ')[0].Split('-');
         // Version compares component by component. A host of 22.0 passes, while 23.2 is above
         // 23.1 and 20.9 is below 21.0, so both throw. Split('(', ')') on the compatibility text
         // yields the piece between the brackets at index 1.
         Version host = new Version(ApplicationMajorVersion() + "." + ApplicationMinorVersion());
         if (host < new Version(range[0]) || host > new Version(range[1]) || !ApplicationCultureName().StartsWith(productCompatibility.Split('(', ')')[1]))
         {
            throw new Exception(string.Format("{0} \n\n has been currently loaded by an incompatible process.\n\n Process: {1}.",
                                              ApplicationName(),
                                              processInformation));
         }
      }

      /// <summary>
      /// A null, empty or whitespace-only message shows the exception unchanged. Otherwise a new
      /// exception carries the message, a blank line and the original text, and keeps the original
      /// as its inner exception so its details stay reachable.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ShowExceptionDialog(Exception ex, string message, IWin32Window owner)
      {
         Exception customEx = null;

         if (string.IsNullOrEmpty(message) || string.IsNullOrEmpty(message.Trim()))
         {
            customEx = ex;
         }
         else
         {
            customEx = new Exception(message + "\r\n\r\n" + ex.Message, ex);
         }

         ExceptionDialog.ShowDialog(customEx, GetDefaultProductName(), Assembly.GetExecutingAssembly(), ApplicationName(), ApplicationBuild(), ApplicationCultureName(), owner);
      }

      /// <summary>
      /// Builds a version text of the form "&lt;deployment name&gt; Version: &lt;default product
      /// name&gt;". Any failure, including one loading the deployment data, is shown as an
      /// exception dialog instead of propagating.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ContactSupportSafely(TELBEZOSupportType supportType, IWin32Window owner)
      {
         try
         {
            var version = GetProductDeploymentData().Name + " " + "Version: " + GetDefaultProductName();
            TELBEZOSupport.ContactSupport(supportType, GetApplicationFullVersionLabel(), version, Assembly.GetExecutingAssembly());
         }
         catch (Exception ex)
         {
            ShowExceptionDialog(ex, "Failed In: " + "CDMGKPOLPB", owner);
         }
      }
      /// <summary>
      /// A null manager counts as invalid. Otherwise the result is exactly the IsStillValid flag
      /// the manager reports.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool IsLicenseValid(LicenseManager a)
      {
         if (a != null && a.IsLicenseStillValid(true).IsStillValid)
         {
            return true;
         }
         else
         {
            return false;
         }
      }
      /// <summary>
      /// TryAcquireLicense swallows its own errors, so the flag is the only signal. It is false
      /// both after an exception and after an Unknown license type, and either case ends in the
      /// throw below. Analytics start only once a license type other than Unknown was returned.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void EnsureLicensed()
      {
         Boolean needToEnableAddInLicenseArchitecture = false;
         // Passing the static field by reference stores the new manager, or null, straight into
         // Common.licenseManager.
         TryAcquireLicense(ref licenseManager, ref needToEnableAddInLicenseArchitecture, null);

         if (needToEnableAddInLicenseArchitecture == false)
         {
            throw new Exception("0083.This add-in requires 3.0 version of the License Manager (AddInLicenseArchitecture disabled)");
         }

         StartAnalyticsSession();
      }
      /// <summary>
      /// Reports success only through the two ref arguments. Exceptions are shown in a dialog and
      /// not rethrown.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void TryAcquireLicense(ref LicenseManager licenseManager, ref Boolean requiredAddInLicenseArchitecture, IWin32Window owner = null)
      {
         try
         {
            // Cleared first, so a throw anywhere below leaves the caller seeing "not acquired".
            requiredAddInLicenseArchitecture = false;

            var productFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            var authenticationEnvironment = AuthenticationEnvironment.Production;
            var telbezoEnvironment = TELBEZO.Client.Shared.TelbezoEnvironment.Production;
            var productName = ApplicationName();
            var productProcessVersion = ApplicationBuild();
            // The host's culture name is passed in the parameter slot named for the framework. It
            // comes from LoadApplicationVersionInfo, as do the name and build above.
            var productProcessFramework = ApplicationCultureName();

            var parms = new LicenseManagerParams(ProductGuid, productFolder, authenticationEnvironment, telbezoEnvironment, productName, productProcessVersion, productProcessFramework,
                                                 Assembly.GetExecutingAssembly(), owner, true, true, true);
            licenseManager = new LicenseManager(GetLicenseManagerKey(), parms, false);

            // Unknown is the only type rejected. The manager is disposed and nulled so no
            // half-initialised instance is left in the caller's variable. Every other license type
            // sets the flag.
            switch (licenseManager.GetProductLicense())
            {
               case LicenseType.Unknown:
                  licenseManager.Dispose();
                  licenseManager = null;
                  break;

               default:
                  requiredAddInLicenseArchitecture = true;
                  break;
            }
         }
         catch (Exception ex)
         {
            // The dialog has no owner here even when one was passed in. The owner given to this
            // method only reaches the license parameters.
            ShowExceptionDialog(ex, "Authentication Failed.", null);
         }
      }

      /// <summary>
      /// Ends analytics before releasing the license. Nulling the field after Dispose keeps a
      /// second call from disposing the same manager twice.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ShutdownLicensing()
      {
         EndAnalyticsSession();

         if (licenseManager != null)
         {
            licenseManager.Dispose();
            licenseManager = null;
         }
      }

      /// <summary>
      /// Creates the client on the first call and starts its session right away. Later calls return
      /// the cached instance, so a new session starts only through StartAnalyticsSession.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static IAppAnalyticsClient AnalyticsClient()
      {
         if (_telbezoAnalyticsClient == null)
         {
            var telbezoProductVersion = TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

            var telbezoAppInfo = new TelbezoAppInfo(ProductGuid, GetDefaultProductName(), telbezoProductVersion);
            var telbezoProductInfo = new TelbezoProductInfo(GetProductDeploymentData().Id, GetProductDeploymentData().Name, telbezoProductVersion);

            var autodeskAppInfo = new AutodeskAppInfo(
                                      ApplicationName(),
                                      GetApplicationFullVersionLabel(),
                                      ApplicationBuild(),
                                      ApplicationCultureName());

            TelbezoUserInfo telbezoUserInfo;

            // A failure to read the signed-in user does not stop analytics. The client is still
            // built, with null user info.
            try
            {
               var _TELBEZOAddInAuthentication = new AddInAuthentication("7.65.2.1", AuthenticationEnvironment.Production);
               var telbezoUser = _TELBEZOAddInAuthentication.GetSignedInUser();

               var telbezoOrganizationInfo = new TelbezoOrganizationInfo(telbezoUser.OrganizationId, telbezoUser.OrganizationName);

               telbezoUserInfo = new TelbezoUserInfo(telbezoUser.Id, telbezoUser.Email, telbezoUser.DisplayName, telbezoOrganizationInfo);
            }
            catch
            {
               telbezoUserInfo = null;
            }

            _telbezoAnalyticsClient = new AppAnalyticsClient("<ANALYTICS_API_KEY>", telbezoAppInfo, telbezoProductInfo, autodeskAppInfo, telbezoUserInfo);

            _telbezoAnalyticsClient.StartSession();
         }

         return _telbezoAnalyticsClient;
      }

      /// <summary>
      /// Goes through AnalyticsClient, so the first call also creates the client, which has already
      /// started a session by then.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void StartAnalyticsSession()
      {
         AnalyticsClient()?.StartSession();
      }

      /// <summary>
      /// Also goes through AnalyticsClient, so if no client exists yet, one is built (and its
      /// session started) before EndSession runs.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void EndAnalyticsSession()
      {
         AnalyticsClient()?.EndSession();
      }
   }//end class
}//end namespace
