/*
 * Provides the add-in's shared services from one static class: it reads the running AutoCAD
 * version, rejects any version other than the one this build accepts, authenticates, and then
 * shows forms owned by the AutoCAD window. Three objects are created the first time they are used
 * and then kept in static fields for reuse: the product deployment data, the AutoCAD window handle
 * and the analytics client. Folder and key-file lookups prefer a current location. When that
 * location is missing, they move or copy content from older locations, and if that fails they fall
 * back to the temp folder or throw an exception. Within this class only Initialize fills the
 * AutoCAD version properties, so anything that reads them before it has run sees nulls; ShowForm
 * calls Initialize every time.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using TELBEZO.C3D.Shared;
using System.Globalization;
using System.Runtime.CompilerServices;
using TELBEZO.Util.CommonDialogs;

using TELBEZO.Licensing.Client2;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;

using TELBEZO.Authentication.AddIns;

using TELBEZO.Products.Data;
using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Util.DebugTools;





namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// This static class is used for all basic information
    /// and to make function calls to commonly shared
    /// methods throughout the application.
    /// </summary>
    internal static class Common
    {
        #region Constants

        internal static string LogFileName = "TELBEZO.CIM.SheetGenerator.log";

        internal static string ApplicationName = "TELBEZO.CIM.SheetGenerator";

        /// <summary>
        /// Key for this product's deployment data, license parameters and analytics app info; every
        /// such lookup in this class passes this value.
        /// </summary>
        internal static Guid ProductId = new Guid("00000000-0000-0000-0000-000000000000");

        internal static bool IsEnabled = true;

        #endregion

        #region Fields

        /// <summary>
        /// Cache behind DeploymentData: null until the first read, then kept for the rest of the
        /// process.
        /// </summary>
        private static ProductDeploymentData productDeploymentData;

        /// <summary>
        /// The one form ShowForm keeps track of. Showing a new form hides and disposes this one if
        /// it has not already been disposed.
        /// </summary>
        private static Form currentForm;

        /// <summary>
        /// Owner wrapper for modeless forms; created on the first ShowForm call and reused after
        /// that.
        /// </summary>
        private static ACADWindowHandle acadWindowHandle;

        /// <summary>
        /// The five AutoCAD values below start as null and are filled by Initialize. VersionInfo,
        /// ShowException, the license parameters and the analytics info all read them.
        /// </summary>
        private static string autoCadRelease;

        private static string autoCadBuild;

        private static string autoCadMajorVersion;

        private static string autoCadMinorVersion;

        private static string autoCadLanguage;

        /// <summary>
        /// Built by the AnalyticsClient getter on first access; once set, it is reused and never
        /// replaced.
        /// </summary>
        private static IAppAnalyticsClient analyticsClient;

        #endregion

        #region Properties

        internal static string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading this triggers the deployment data load if nothing has been loaded yet.
                return DeploymentData.GetDescription(ProductId);
            }
        }

        internal static bool IsFree
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return DeploymentData.IsFree(ProductId);
            }
        }

        internal static ProductDeploymentData DeploymentData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // First read loads the data from the folder holding this assembly, keyed by the
                // product enum; later reads return the cached object.
                if (productDeploymentData == null)
                {
                    productDeploymentData = ProductDeploymentData.LoadFromProductFolder(TelbezoProducts.TelbezoCimSheetGenerator, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                }
                return productDeploymentData;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreEqual(double a, double b)
        {
            // Uses an absolute tolerance, whatever the size of the numbers: 1.000000001 and 1.0
            // differ by 1e-9 and count as equal, while 1.00000002 and 1.0 differ by 2e-8 and do
            // not.
            return (Math.Abs((a - b)) < 0.00000001);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetAppName()
        {
            // This fixed name is used for the log, configuration and key-file folder names, the
            // exception dialog, the support log name and the analytics app info.
            return "TELBEZO.CIM.SheetGenerator";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowForm(Form form, bool modeless)
        {
            // Initialize runs on every call. A version mismatch therefore throws here before any
            // form is touched, and the layout switch and authentication are repeated each time.
            Initialize();
            // Only one form is kept at a time. The IsDisposed check skips a form that has already
            // been closed and disposed.
            if (currentForm != null && !currentForm.IsDisposed)
            {
                currentForm.Hide();
                currentForm.Dispose();
            }
            currentForm = form;
            if (acadWindowHandle == null)
            {
                acadWindowHandle = new ACADWindowHandle();
            }

            if (modeless)
            {
                // Modeless forms get the AutoCAD window as their owner. The modal path calls
                // ShowDialog without passing an owner.
                currentForm.Show(acadWindowHandle);
            }
            else
            {
                currentForm.ShowDialog();
            }
        }

        internal static string AutoCadRelease
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return autoCadRelease; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { autoCadRelease = value; }
        }

        internal static string AutoCadBuild
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return autoCadBuild; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { autoCadBuild = value; }
        }

        internal static string AutoCadMajorVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return autoCadMajorVersion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { autoCadMajorVersion = value; }
        }

        internal static string AutoCadMinorVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return autoCadMinorVersion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { autoCadMinorVersion = value; }
        }

        internal static string AutoCadLanguage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return autoCadLanguage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { autoCadLanguage = value; }
        }
        #endregion

        /// <summary>Application Version info</summary>
        internal static string VersionInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Example: release "ver2018", major "22" and minor "0" give "ver2018 v22.r0". Null
                // parts concatenate as empty strings, so before Initialize the result is " v.r".
                return AutoCadRelease + " v" + AutoCadMajorVersion + ".r" + AutoCadMinorVersion + "";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetLogFolderPath()
        {
            string logFolderPath = String.Empty;

            string appName = GetAppName();
            // Taking the parent of the common documents folder and then adding "TELBEZO" and the
            // app name places logs one level above that folder, under the shared user profile
            // root.
            logFolderPath = Path.Combine(Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)), "TELBEZO"), appName);

            // Migration runs only when the current folder is missing. It tries to move the old
            // folder, copies it if the move throws, creates an empty folder if neither worked, and
            // returns the temp path if creation fails.
            if (!Directory.Exists(logFolderPath))
            {
                // Older location under common application data; it is checked only while the
                // current folder is absent.
                var oldLogFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO\\" + appName);
                if (Directory.Exists(oldLogFolderPath))
                {
                    try
                    {
                        Directory.Move(oldLogFolderPath, logFolderPath);
                    }
                    catch
                    {
                        try
                        {
                            // Used when Directory.Move throws, for example when the two paths are
                            // on different volumes. CopyDirectory catches its own errors, so this
                            // inner catch only guards the call.
                            CopyDirectory(oldLogFolderPath, logFolderPath, true);
                        }
                        catch
                        {

                        }
                    }
                }

                // Checked again because the move or copy may already have created the folder; a
                // partly copied folder also counts as present.
                if (!Directory.Exists(logFolderPath))
                {
                    try
                    {
                        // If creation throws, the user's temp folder is returned instead, so the
                        // caller gets a path rather than this exception.
                        Directory.CreateDirectory(logFolderPath);
                    }
                    catch { logFolderPath = Path.GetTempPath(); }
                }
            }

            return logFolderPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetConfigurationFolderPath()
        {
            string configurationFolderPath = String.Empty;

            string appName = GetAppName();
            string appDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Configuration lives in per-user roaming application data, while logs go to the
            // shared location chosen in GetLogFolderPath.
            configurationFolderPath = Path.Combine(Path.Combine(appDataFolderPath, "TELBEZO"), appName);

            if (!Directory.Exists(configurationFolderPath))
            {
                // Older per-user folder with the "-AppData" suffix. It goes through the same move,
                // copy, create and temp fallback sequence as the log folder.
                var oldConfigurationFolderPath = Path.Combine(Path.Combine(appDataFolderPath, "TELBEZO-AppData"), appName);

                if (Directory.Exists(oldConfigurationFolderPath))
                {
                    try
                    {
                        Directory.Move(oldConfigurationFolderPath, configurationFolderPath);
                    }
                    catch
                    {
                        try
                        {
                            CopyDirectory(oldConfigurationFolderPath, configurationFolderPath, true);
                        }
                        catch
                        {

                        }
                    }
                }

                if (!Directory.Exists(configurationFolderPath))
                {
                    try
                    {
                        Directory.CreateDirectory(configurationFolderPath);
                    }
                    catch { configurationFolderPath = Path.GetTempPath(); }
                }
            }

            return configurationFolderPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CopyDirectory(string sourceDir, string destinationDir, bool recursive)
        {
            try
            {
                // Every exception at this level is caught at the bottom, including a missing
                // source. The copy for this directory then stops silently, keeping whatever was
                // copied so far.
                var dir = new DirectoryInfo(sourceDir);
                if (!dir.Exists)
                    throw new DirectoryNotFoundException(
                        "Source directory not found: " + dir.FullName);

                DirectoryInfo[] dirs = dir.GetDirectories();

                // If the destination directory doesn't exist, create it.
                Directory.CreateDirectory(destinationDir);

                // Get the files in the directory and copy them to the new location.
                foreach (FileInfo file in dir.GetFiles())
                {
                    string tempPath = Path.Combine(destinationDir, file.Name);
                    // CopyTo without an overwrite flag throws if the destination file already
                    // exists. That ends this directory's copy, including any subdirectories not
                    // yet reached.
                    file.CopyTo(tempPath);
                }

                // If copying subdirectories, copy them and their contents to new location.
                if (recursive)
                {
                    foreach (DirectoryInfo subdir in dirs)
                    {
                        string tempPath = Path.Combine(destinationDir, subdir.Name);
                        // Each recursive call has its own catch, so a failure inside one
                        // subdirectory is swallowed there and the parent carries on with its
                        // remaining subdirectories.
                        CopyDirectory(subdir.FullName, tempPath, true);
                    }
                }
            }
            catch (Exception) { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            // The release label is fixed here, while the version numbers below are read from the
            // AutoCAD process that is running.
            AutoCadRelease = "ver2018";

            // The release this build is for: AutoCAD 2018 reports version 22.0, which the check
            // below sees as "22, 0".
            string evStr = "22, 0";

            AutoCadMajorVersion = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major.ToString();
            AutoCadMinorVersion = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor.ToString();
            AutoCadBuild = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build.ToString();
            // The language is the English name of the product's locale ID; for example, LCID 1033
            // gives "English (United States)".
            AutoCadLanguage = new CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid)?.EnglishName;
            string cvStr = String.Format("{0}, {1}", AutoCadMajorVersion, AutoCadMinorVersion);

            // Ordinal exact match, so the minor version must match as well: a running "22, 1" is
            // rejected just like "23, 0".
            if (String.Compare(evStr, cvStr, StringComparison.Ordinal) != 0)
            {
                throw new Exception(String.Format("The AutoCAD version does not match the version that {0} was built for." + "\n\n" + "Required Version = \"{1}\"", AutoCadRelease, cvStr));
            }

            // Switches the active layout to Model when a paper-space layout is current, so code
            // started after Initialize runs with model space active.
            if (Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.CurrentLayout != "Model")
            {
                Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.CurrentLayout = "Model";
            }

            // Authentication comes last: it is reached only after the version check passes, so a
            // mismatch throws before any authentication call.
            TELBEZO.C3D.Shared.Authenticator.Authentication(GetAuthenticationUrl());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowDebugMessage(string message, Boolean isDebug = true)
        {
            // isDebug defaults to true, so calls that pass only a message always show the box.
            if (isDebug)
            {
                ShowMessage(message, "Debug Warning", MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Show a Message Box (information) to the user.
        /// </summary>
        /// <param name="message">The message to write.</param>
        /// <param name="title">Title of the Message.</param>
        /// <param name="messageBoxIcon">Icon type to display next to message (Information, Error, Warning, etc...).</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowMessage(string message, string title, MessageBoxIcon messageBoxIcon)
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK, messageBoxIcon);
        }

        /// <summary>
        /// Show a Message Box (information) to the user.
        /// </summary>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowMessage(string message)
        {
            ShowMessage(message, "Warning", MessageBoxIcon.Warning);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowException(Exception ex, string headerMessage, IWin32Window windowOwner)
        {
            Exception exception = null;
            // A null, empty or whitespace-only header passes the original exception through
            // unchanged. Otherwise a new exception is built whose message is the header, a blank
            // line and the original message, with the original kept as the inner exception.
            // Example: "Failed" and "Bad input" become "Failed", an empty line, then "Bad input".
            if (String.IsNullOrEmpty(headerMessage) || String.IsNullOrEmpty(headerMessage.Trim()))
            {
                exception = ex;
            }
            else
            {
                exception = new Exception(headerMessage + Environment.NewLine + Environment.NewLine + ex.Message, ex);
            }

            // The dialog receives the release, build and language captured by Initialize, which
            // are null if Initialize has not run.
            ExceptionDialog.ShowDialog(exception, GetAppName(), Assembly.GetExecutingAssembly(), AutoCadRelease, AutoCadBuild, AutoCadLanguage, windowOwner);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ContactSupport(TELBEZOSupportType supportType, IWin32Window windowOwner)
        {
            try
            {
                // Example: a deployment name of "X" gives the log name
                // "X-TELBEZO.CIM.SheetGenerator".
                string logFileName = DeploymentData.Name + "-" + GetAppName();
                TELBEZO.Util.CommonDialogs.TELBEZOSupport.ContactSupport(supportType, VersionInfo, logFileName, System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                // Any failure from the support dialog, including loading the deployment data, is
                // reported through the exception dialog under this header.
                ShowException(ex, "Error attempting to send e-mail", windowOwner);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetLicenseAppKey()
        {
            return "YOUR_LICENSE_APP_ID";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetAuthenticationUrl()
        {
            return "https://alpha.service.example";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLicenseValid(LicenseManager licenseManager)
        {
            // A null manager returns true without any check; otherwise the result comes from
            // IsLicenseStillValid(true).
            return licenseManager == null || licenseManager.IsLicenseStillValid(true).IsStillValid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeLicenseManager(ref LicenseManager licenseManager, ref Boolean productLicenseValid, IWin32Window owner = null)
        {
            try
            {
                // Reset first, so an exception at any later step leaves the flag false.
                productLicenseValid = false;

                string exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // The parameters combine the product key, this assembly's folder, REST
                // authentication, the Alpha environment and the AutoCAD values from Initialize.
                LicenseManagerParams managerParams = new LicenseManagerParams(ProductId, exeDir, AuthenticationEnvironment.Rest, TelbezoEnvironment.Alpha, AutoCadRelease,
                    AutoCadBuild,
                    AutoCadLanguage,
                    Assembly.GetExecutingAssembly(), owner, true, true, true);

                licenseManager = new LicenseManager(GetLicenseAppKey(), managerParams, false);
                // Only Expired is rejected; every other value GetProductLicense returns sets the
                // flag true. On Expired the manager is disposed and the ref is set to null, so the
                // caller sees a null manager and a false flag.
                switch (licenseManager.GetProductLicense())
                {
                    case LicenseType.Expired:
                        licenseManager.Dispose();
                        licenseManager = null;
                        break;
                    default:
                        productLicenseValid = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                // If the exception comes after the manager was created, the ref still holds that
                // manager while the flag stays false. The dialog is shown with no owner window.
                ShowException(ex, "Error initializing 'License Manager'.", null);
            }
        }

        internal static IAppAnalyticsClient AnalyticsClient
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (analyticsClient == null)
                {
                    // The installed product version, read from this assembly's folder, is used for
                    // both the app info and the product info.
                    string currentVersion = ProductInformation.GetInstalledTELBEZOProductVersion(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                    TelbezoAppInfo telbezoAppInfo = new TelbezoAppInfo(ProductId, GetAppName(), currentVersion);
                    TelbezoProductInfo telbezoProduct = new TelbezoProductInfo(DeploymentData.Id, DeploymentData.Name, currentVersion);
                    AutodeskAppInfo autodeskAppInfo = new AutodeskAppInfo(AutoCadRelease, VersionInfo, AutoCadBuild, AutoCadLanguage);
                    TelbezoUserInfo telbezoUser;

                    // Any failure while looking up the signed-in user leaves the user info null,
                    // and the client is still created without it.
                    try
                    {
                        var signedInUser = new AddInAuthentication("https://rest.service.example", AuthenticationEnvironment.Rest).GetSignedInUser();
                        TelbezoOrganizationInfo telbezoOrg = new TelbezoOrganizationInfo(signedInUser.OrganizationId, signedInUser.OrganizationName);

                        telbezoUser = new TelbezoUserInfo(signedInUser.Id, signedInUser.Email, signedInUser.DisplayName, telbezoOrg);
                    }
                    catch { telbezoUser = null; }

                    analyticsClient = new TELBEZO.Analytics.Client.AppAnalyticsClient("Alpha", telbezoAppInfo, telbezoProduct, autodeskAppInfo, telbezoUser);
                    // The session is started as soon as the client is created, before the getter
                    // returns it.
                    analyticsClient.StartSession();
                }
                return analyticsClient;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartAnalyticsSession()
        {
            // Reading AnalyticsClient builds and starts a client if none exists, so on first use
            // this StartSession follows the one the getter already made.
            AnalyticsClient?.StartSession();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndAnalyticsSession()
        {
            // If no client exists yet, the getter creates one and starts its session just before
            // this call ends it.
            AnalyticsClient?.EndSession();
        }
	#region Key File
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetKeyFilePath()
        {
            // The source lookup sits outside the try, so its "not found" and permission exceptions
            // reach the caller; only failures while copying to temp return null.
            string keyFileSourcePath = GetKeyFileSourcePath(TelbezoFileNames.KeyFileName);
            try
            {
                // An existing copy in the temp folder is deleted first, because File.Copy without
                // overwrite throws when the target exists.
                string keyFileDestPath = Path.Combine(Path.GetTempPath(), TelbezoFileNames.KeyFileName);
                if (File.Exists(keyFileDestPath))
                {
                    File.Delete(keyFileDestPath);
                }
                File.Copy(keyFileSourcePath, keyFileDestPath);
                return keyFileDestPath;
            }
            catch
            {

            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetKeyFileSourcePath(string keyFileName)
        {
            string keyFilePath = String.Empty;
            // Search order: the current shared location, then the legacy common application data
            // path, then the legacy per-user roaming path. The first legacy file found is copied
            // into the current location.
            keyFilePath = Path.Combine(Path.Combine(Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)), "TELBEZO"), GetAppName()), keyFileName);
            if (File.Exists(keyFilePath))
            {
                return keyFilePath;
            }

            string oldKeyFilePath = Path.Combine(Path.Combine(Path.Combine(Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO"), "TELBEZO-AppData"), "Authentication"), "KeyFiles"), GetAppName()), keyFileName);
            if (File.Exists(oldKeyFilePath))
            {
                try
                {
                    // Overwrite is false, and the target was checked as absent just above, so a
                    // throw here comes from permissions or path problems and is reported with the
                    // permission message.
                    File.Copy(oldKeyFilePath, keyFilePath, false);
                }
                catch
                {
                    throw new Exception("Could not copy the file to the new location, permissions do not allow, please contact your network administrator for permission to copy.");
                }
            }
            else
            {
                // The per-user legacy location is searched only when the common legacy location
                // has no file.
                oldKeyFilePath = Path.Combine(Path.Combine(Path.Combine(Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO"), "TELBEZO-AppData"), "Authentication"), "KeyFiles"), GetAppName()), keyFileName);
                if (File.Exists(oldKeyFilePath))
                {
                    try
                    {
                        File.Copy(oldKeyFilePath, keyFilePath, false);
                    }
                    catch
                    {
                        throw new Exception("Could not copy the file to the new location, permissions do not allow, please contact your network administrator for permission to copy.");
                    }
                }
                else
                {
                    // No copy exists anywhere; GetKeyFilePath does not catch this, so the
                    // exception reaches its caller.
                    throw new Exception("Could not find the key file in any of the known locations.");
                }
            }
            // After migration the current-location path is returned, never the legacy path the
            // file was copied from.
            return keyFilePath;
        }
        #endregion Key File
    }
}
