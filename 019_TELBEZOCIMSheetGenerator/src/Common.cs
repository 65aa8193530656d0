using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Windows;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using TELBEZO.Client.Shared.Utils;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Authentication.Shared;
using TELBEZO.C3D.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Client.Shared.Data;
using TELBEZO.Licensing.Client2;
using TELBEZO.CIM.SheetGenerator.ENUMS;
using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Analytics.Client;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Products.Data;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Static holder for the add-in's shared state and shell services; every member is static, so
    /// values such as the detected host version live for the whole session and are shared by all
    /// forms.
    /// </summary>
    internal static partial class Common
    {
        #region Static Methods
        /* since this entire application is using only a few public static objects, including some of the
         * standard classes, define a helper class with entirely static methods and members.  This gets rid of the
         * decorating of variables and methods with the word "Common" all over.
         * 
         * Note the element of the application architecture to be that all "shell" form code should be completely
         * encapsulated in Common.cs, so that when a new version of a common application is coming out, we can grab 
         * the entire encapsulated regions of files and copy/paste them, rather than worrying about test code that the
         * developer will be developing into the UI itself.
         */

        internal const string ModelTabDisplayString = "Model";
        private static ProductDeploymentData m_ProductData = null;

        internal static string ApplicationDescription { get { return Common.ProductData.GetDescription(Common.ToolId); } }
        internal static bool AmIFree { get { return Common.ProductData.IsFree(Common.ToolId); } }

        internal static ProductDeploymentData ProductData
        {
            get
            {
                // Loaded lazily on first access and then cached, so later changes to the product
                // folder are not seen until the add-in reloads.
                if (m_ProductData == null)
                {
                    var currentLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    m_ProductData = ProductDeploymentData.LoadFromProductFolder("23407EBB-5C68-48A7-AB46-B63A11AB9622", currentLocation);
                }

                return m_ProductData;
            }
        }

        private static Form ActiveForm;
        private static ACADWindowHandle ACADWindowHandle;

        /*** DOUBLE TOLERANCES AND TYPICAL COMPARATORS ***/
        internal const double Tolerance = 0.00000001;
        internal const double RelaxedTolerance = 0.0001;
        internal const double AlignmentStationTolerance = 0.01;
        internal const double MinAlignmentLength = 0.1;
        internal const double AreaDimensionMultiplierForContainmentCheck = 1.01;
        /// <summary>
        /// Absolute difference, not relative, so for very large coordinates this acts as exact
        /// equality; compare against RelaxedTolerance or AlignmentStationTolerance where looser
        /// matching is meant.
        /// </summary>
        internal static bool AlmostEqual(double number1, double number2)
        {
            return Math.Abs(number1 - number2) < Common.Tolerance;
        }
        /********************************/

        internal static string GetApplicationDisplayName()
        {
            return "Sheet Generator";
        }

        internal static void ShowForm(Form form, bool modeless)
        {
            // Throws if the host version does not match, so no form is shown in an unsupported
            // host.
            ValidateEnvironment();

            // Only one form is tracked at a time: showing a new form hides and disposes the
            // previous one, so callers must not keep using a form after passing another one here.
            if (ActiveForm != null && !ActiveForm.IsDisposed)
            {
                ActiveForm.Hide();
                ActiveForm.Dispose();
            }

            ActiveForm = form;

            if (ACADWindowHandle == null) { ACADWindowHandle = new ACADWindowHandle(); }

            if (modeless)
            {

                // Modeless forms are parented to the host main window so they stay in front of it;
                // modal forms are shown without an explicit owner.
                ActiveForm.Show(ACADWindowHandle);
            }
            else
            {
                ActiveForm.ShowDialog();
            }
        }

        internal static string AutoCADVersionNumber { get; set; }

        internal static string AutoCADVersionBuild { get; set; }

        internal static string AutoCADVersionMajor { get; set; }

        internal static string AutoCADVersionMinor { get; set; }

        internal static string AutoCADLanguage { get; set; }

        /// <summary>
        /// Built from the values set in ValidateEnvironment; before that runs, it formats the unset
        /// values, giving for example " (.)".
        /// </summary>
        internal static string Version { get { return $"{AutoCADVersionNumber} ({AutoCADVersionMajor}.{AutoCADVersionMinor})"; } }

        internal static bool IsMainWindowModeless = true;

        internal static string ApplicationNameSpace = "TELBEZO.CIM.SheetGenerator";

        internal static string RibbonButtonID = "Sheet Generator";

        internal static Guid ToolId = new Guid("07d3193e-dc2d-4fab-8fa2-af4abf53a03e");

        internal static string GetApplicationSettingsFolder()
        {
            var settingsFolder = string.Empty;
            string appName = GetApplicationDisplayName();

            // Shared folder is the parent of Public Documents plus "TELBEZO Software\<app>"; on a
            // first run the old ProgramData folder is moved or copied here before a fresh folder
            // is created.
            settingsFolder = Path.Combine(Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)), "TELBEZO Software"), appName);
            if (!Directory.Exists(settingsFolder))
            {
                string oldCommonFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), $@"TELBEZO\{appName}");
                if (Directory.Exists(oldCommonFolder))
                {
                    try
                    {
                        // Move fails across volumes, so copying is the fallback; a partial copy
                        // still leaves the new folder in place, and the old folder is not removed
                        // in that case.
                        Directory.Move(oldCommonFolder, settingsFolder);
                    }
                    catch
                    {
                        // If moving fails (e.g., crossing volumes), attempt a copy
                        try
                        {
                            CopyDirectory(oldCommonFolder, settingsFolder, recursive: true);
                        }
                        catch
                        {
                            // ignore if copy also fails
                        }
                    }
                }

                // If settingsFolder is still not present, the move or copying old folder it failed, so try to create a brand new folder.
                if (!Directory.Exists(settingsFolder))
                {
                    try
                    {
                        Directory.CreateDirectory(settingsFolder);
                    }
                    catch
                    {
                        // Falls back to the temp folder when nothing can be created, so callers
                        // may get a shared temp path rather than an app-specific one.
                        settingsFolder = Path.GetTempPath();
                    }
                }
            }

            return settingsFolder;
        }

        internal static string GetUserSettingsFolder()
        {
            string settingsFolder = string.Empty;

            string appName = GetApplicationDisplayName();

            string roamingFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Per-user counterpart of the shared folder, under roaming AppData, with the same
            // migrate-then-create-then-temp fallback order.
            settingsFolder = Path.Combine(Path.Combine(roamingFolder, "TELBEZO Software"), appName);

            if (!Directory.Exists(settingsFolder))
            {
                string roamingOldFolder = Path.Combine(Path.Combine(roamingFolder, "TELBEZO"), appName);
                if (Directory.Exists(roamingOldFolder))
                {
                    // if possible, just move it.
                    try
                    {
                        Directory.Move(roamingOldFolder, settingsFolder);
                    }
                    catch
                    {
                        // If moving fails (e.g., crossing volumes), attempt a copy
                        try
                        {
                            CopyDirectory(roamingOldFolder, settingsFolder, recursive: true);
                        }
                        catch
                        {
                            // ignore if copy also fails
                        }
                    }
                }

                // If settingsFolder is still not present, the move or copying old folder it failed, so try to create a brand new folder.
                if (!Directory.Exists(settingsFolder))
                {
                    try
                    {
                        Directory.CreateDirectory(settingsFolder);
                    }
                    catch
                    {
                        settingsFolder = Path.GetTempPath();
                    }
                }
            }

            return settingsFolder;
        }

        /// <summary>
        /// Recursively copies a directory (files + subdirectories) from sourceDir to destinationDir.
        /// </summary>
        /// <param name="sourceDir">Absolute path of the source directory.</param>
        /// <param name="destinationDir">Absolute path of the destination directory.</param>
        /// <param name="recursive">Indicates whether or not to copy subdirectories as well.</param>
        private static void CopyDirectory(string sourceDir, string destinationDir, bool recursive)
        {
            try
            {
                // Any failure, including a missing source or a file already existing at the
                // destination, is swallowed, so callers must check Directory.Exists afterwards
                // rather than rely on an exception.
                var dir = new DirectoryInfo(sourceDir);

                if (!dir.Exists)
                    throw new DirectoryNotFoundException("Source directory not found: " + dir.FullName);

                // Subdirectories are listed before the destination is created, so the listing
                // reflects the source alone even when the destination is nested inside it.
                DirectoryInfo[] subDirs = dir.GetDirectories();

                Directory.CreateDirectory(destinationDir);

                // Copy all files in the current directory
                foreach (FileInfo file in dir.GetFiles())
                {
                    string newFilePath = Path.Combine(destinationDir, file.Name);
                    // Does not overwrite; an existing target file throws and ends the copy of the
                    // rest of this level.
                    file.CopyTo(newFilePath);
                }

                // If recursive, copy all subdirectories
                if (recursive)
                {
                    foreach (DirectoryInfo subDir in subDirs)
                    {
                        string newDestination = Path.Combine(destinationDir, subDir.Name);
                        CopyDirectory(subDir.FullName, newDestination, recursive);
                    }
                }
            }
            catch (Exception)
            {
                // ignore if we can't copy the folder for some reason
            }
        }

        internal static void ValidateEnvironment()
        {
            // The supported release is fixed here; this year string and the expected "25.0" must
            // be changed together.
            AutoCADVersionNumber = "2025";
            string validateAutoCADVersion = "25.0";

            // historically because we ship a single product that works across autocad versions, the ExpectedAppVersion was 
            //    a string that was a comma delimited set of possible valid results.
            // going forward, we are only going to ship for a single year, so we can just look at Autodesk.AutoCAD.ApplicationServices.Core.Application.Version for the CAD Major/Minor versions.
            // This will avoid the checking of if the installed version is within a particular range anymore.
            AutoCADVersionMajor = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major.ToString();
            AutoCADVersionMinor = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor.ToString();

            AutoCADVersionBuild = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build.ToString();

            // Language comes from the host product LCID, so messages and analytics report the CAD
            // language, not the Windows UI culture.
            CultureInfo thisCulture = new CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid);
            AutoCADLanguage = thisCulture?.EnglishName;
            string revisedAppVersion = string.Format("{0}.{1}", AutoCADVersionMajor, AutoCADVersionMinor);
            // Requires an exact major.minor match with "25.0"; for example a host reporting 25.1
            // gives "25.1" and is rejected, so any other release fails here before the layout
            // switch and authentication run.
            if (validateAutoCADVersion != revisedAppVersion)
            {
                throw new Exception(string.Format("This add-in only works in Civil 3D {0}.  (Internal app version found = {1})", AutoCADVersionNumber, revisedAppVersion));
            }

            // set the active layout to model space so that all of our calculations are based on model space coordinates.
            if (Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.CurrentLayout != ModelTabDisplayString)
            {
                // Switching to Model before authentication ensures later geometry is computed in
                // model space coordinates even if the check below throws.
                Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.CurrentLayout = ModelTabDisplayString;
            }

            Authenticator.Authentication(GetC3DSharedAuthorizationKey());
        }

        internal static void ShowError(string message, bool displayDialog = true)
        {
            if (displayDialog) { ShowMessage(message, "Error", MessageBoxIcon.Error); }
        }

        internal static void ShowMessage(string message, string title, MessageBoxIcon messageBoxIcon)
        {
            MessageBox.Show(message,
                title,
                MessageBoxButtons.OK,
                messageBoxIcon);
        }

        internal static void ShowMessage(string message)
        {
            ShowMessage(message, "Civil 3D Sheet Generator", MessageBoxIcon.Warning);
        }

        internal static void ShowException(Exception ex, string actionBeingTaken, IWin32Window parentWindow = null)
        {
            Exception telbezoEx = null;

            // A blank or whitespace action shows the original exception unchanged; otherwise it is
            // wrapped with the action text and kept as the inner exception.
            if (string.IsNullOrEmpty(actionBeingTaken) || string.IsNullOrEmpty(actionBeingTaken.Trim()))
            {
                telbezoEx = ex;
            }
            else
            {
                telbezoEx = new Exception(string.Format("An error occurred when {0} -- {1}", actionBeingTaken, ex.Message), ex);
            }

            ExceptionDialog.ShowDialog(telbezoEx, GetApplicationDisplayName(), System.Reflection.Assembly.GetExecutingAssembly(),
                AutoCADVersionNumber, AutoCADVersionBuild, AutoCADLanguage, parentWindow);
        }

        internal static void ContactSupport(TELBEZOSupportType supportType, IWin32Window parentForm)
        {
            try
            {
                var additionalInfo = ProductData.Name + " - " + GetApplicationDisplayName();

                TELBEZOSupport.ContactSupport(supportType, Version, additionalInfo, System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch (Exception oEx)
            {
                ShowException(oEx, "contacting support", parentForm);
            }
        }

        internal static string GetApplicensingUtilsAuthorizationKey()
        {
            return "YOUR-LICENSING-AUTHORIZATION-KEY";
        }

        internal static string GetC3DSharedAuthorizationKey()
        {
            return "YOUR-C3D-SHARED-AUTHORIZATION-KEY";
        }

        internal static bool LicenseIsStillValid(LicenseManager licenseManager)
        {
            // A null manager counts as valid, so callers that never acquired a manager are not
            // blocked by this check.
            return licenseManager == null || licenseManager.IsLicenseStillValid(true).IsStillValid;
        }

        internal static void InitializeLicensing(ref LicenseManager licenseManager, ref bool licenseAcquired, IWin32Window ownerForm = null)
        {
            try
            {
                // Reset first so an exception thrown anywhere below leaves the caller with
                // licenseAcquired false.
                licenseAcquired = false;
                var productDataFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                LicenseManagerParams licenseManagerParams = new LicenseManagerParams(
                    Common.ToolId,
                    productDataFolder,
                    AuthenticationEnvironment.Production,
                    TelbezoEnvironment.RevionAdsk,
                    Common.AutoCADVersionNumber,
                    Common.AutoCADVersionBuild,
                    Common.AutoCADLanguage,
                    System.Reflection.Assembly.GetExecutingAssembly(),
                    ownerForm,
                    true, // automatically request and attempt to acquire a floating or standalone license
                    true, // show a popup and let the user know why they are not able to use the app
                    true  // let the user log in and out from the licensing tool popups that come up- maybe they are able to use it automatically!
                    );

                licenseManager = new LicenseManager(GetApplicensingUtilsAuthorizationKey(), licenseManagerParams, false);

                switch (licenseManager.GetProductLicense())
                {
                    case LicenseType.NONE:
                        // With no license the manager is disposed and the ref set to null;
                        // together with LicenseIsStillValid treating null as valid, callers must
                        // test licenseAcquired rather than the manager.
                        licenseManager.Dispose();
                        licenseManager = null;
                        break;
                    default:
                        licenseAcquired = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "acquiring a license", null);
            }
        }

        private static IAppAnalyticsClient _appSessionAnalyticsClient;
        internal static IAppAnalyticsClient AnalyticsClient
        {
            get
            {
                // Created once per session and its session started immediately, so calling
                // StartSession afterwards starts the session again on the same client.
                if (_appSessionAnalyticsClient == null)
                {
                    string telbezoProductVersion = TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                    var telbezoAppInfo = new TelbezoAppInfo(Common.ToolId, Common.GetApplicationDisplayName(), telbezoProductVersion);
                    var telbezoProdInfo = new TelbezoProductInfo(Common.ProductData.Id, Common.ProductData.Name, telbezoProductVersion);
                    var acadInfo = new AutodeskAppInfo(Common.AutoCADVersionNumber, Common.Version, Common.AutoCADVersionBuild, Common.AutoCADLanguage);

                    TelbezoUserInfo telbezoUserInfo = null;
                    try
                    {
                        var telbezoUser = new AddInAuthentication("YOUR-ADDIN-PRODUCT-ID", AuthenticationEnvironment.Production).GetSignedInUser();
                        var telbezoOrgInfo = new TelbezoOrganizationInfo(telbezoUser.OrganizationId, telbezoUser.OrganizationName);
                        telbezoUserInfo = new TelbezoUserInfo(telbezoUser.Id, telbezoUser.Email, telbezoUser.DisplayName, telbezoOrgInfo);
                    }
                    catch
                    {
                        // A signed-out user still gets an analytics client, just without user or
                        // organization details.
                        telbezoUserInfo = null; // defensive - in case there was an exception trying to get the user when not logged in.
                    }

                    _appSessionAnalyticsClient = new AppAnalyticsClient("YOUR-ANALYTICS-API-KEY", telbezoAppInfo, telbezoProdInfo, acadInfo, telbezoUserInfo);
                    _appSessionAnalyticsClient.StartSession();
                }

                return _appSessionAnalyticsClient;
            }
        }

        internal static void StartSession()
        {
            // The getter never returns null, so this also builds the client on first use.
            AnalyticsClient?.StartSession();
        }

        internal static void EndSession()
        {
            AnalyticsClient?.EndSession();
        }

        internal static string CopyDefaultDSTToTempFolder()
        {
            try
            {
                // I decided this should be ONLY the GetTemplateFilePath("TELBEZO-SG Layouts.dst") right now, so that if there are user changes,
                //       those apply even for the new drawing.
                string sourceFilePath = GetTemplateFilePath("TELBEZO-SG Layouts.dst");

                string targetFilePath = Path.Combine(Path.GetTempPath(), "TELBEZO-SG Layouts.dst");
                // Any stale copy is replaced; on any failure null is returned instead of throwing,
                // including when no template can be found.
                if (File.Exists(targetFilePath)) { File.Delete(targetFilePath); }
                File.Copy(sourceFilePath, targetFilePath);
                return targetFilePath;
            }
            catch { }

            return null;
        }

         internal static string GetTemplateFilePath(string templateFileShortName)
        {
            var settingsFolder = string.Empty;
            string appName = GetApplicationDisplayName();

            // Where the machine gives no common documents folder, the shared application data folder is used.
            string commonDocumentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            settingsFolder = Path.Combine(Path.Combine(commonDocumentsFolder.Length > 0 ? Path.GetDirectoryName(commonDocumentsFolder) : Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO Software"), appName);
            // Lookup order: shared folder first, then the ProgramData support templates, then the
            // roaming AppData ones; a found template is copied into the shared folder so later
            // calls hit the first branch.
            string cntFilePath = Path.Combine(settingsFolder, templateFileShortName);

            if (File.Exists(cntFilePath))
            {
                return cntFilePath;
            }
            else
            {
                string sourceFolder1 = Path.Combine(Path.Combine(Path.Combine(Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO Software"), "TELBEZO CIM Suites"), "Support Files"), "Templates"), appName), templateFileShortName);

                if (File.Exists(sourceFolder1))
                {
                    try
                    {
                        File.Copy(sourceFolder1, cntFilePath);
                    }
                    catch
                    {
                        throw new Exception("failed to copy template drawing.");
                    }
                }
                else
                {
                    // try the current user application data folder.
                        string sourceFolder2 = Path.Combine(Path.Combine(Path.Combine(Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO Software"), "TELBEZO CIM Suites"), "Support Files"), "Templates"), appName), templateFileShortName);
                        if (File.Exists(sourceFolder2))
                        {
                            try
                            {
                                File.Copy(sourceFolder2, cntFilePath);
                            }
                            catch
                            {
                                throw new Exception("failed to copy template drawing.");
                            }
                        }
                        else
                        {
                            // No source found anywhere: throws rather than returning a path to a
                            // file that does not exist.
                            throw new Exception("failed loading default block.");
                        }
                }
            }

            return cntFilePath;
        }
        #endregion
    }
}
