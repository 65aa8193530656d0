using Autodesk.AutoCAD.Runtime;
using TELBEZO.Accounts.Shared.Models;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Authentication.Shared.Models;
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client2;
using TELBEZO.Products.Data;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Exception = System.Exception;
using ProductInformation = TELBEZO.Util.DebugTools.ProductInformation;
using User = TELBEZO.Authentication.Shared.Models.User;

namespace TELBEZO.CIM.SurveyTemplateManager
{
    /// <summary>
    /// Shared static state and helpers for the add-in: column layouts, host version values,
    /// settings folders, licensing, support and analytics. Every member is static, so its values
    /// last for the whole host session.
    /// </summary>
    static class Common
    {
        static ProductDeploymentData? m_ProductData = null;

        /// <summary>
        /// Set to true to make the app's main form modeless.
        /// </summary>
        /// <remarks>
        /// If this is true, the user is able to leave DWG's open in the background,
        /// but the app will not function properly with multiple DWG's open, because
        /// it stores instances of key objects like the CivilDocument object and
        /// the AeccSurveyApplication object.  That's why the default is false.  :)
        /// </remarks>
        internal static bool IsMainWindowModeless = false;

        /// <summary>
        /// Stores the application namespace.  This will be used to name
        /// our Autocad commands using reflection.
        /// </summary>
        internal static string ApplicationNameSpace = "TELBEZO.CIM.SurveyTemplateManager";

        /// <summary>
        /// The ID of our ribbon button in AutoCAD.  This ID must be
        /// unique across all other ribbon button and ribbon tab IDs, and
        /// the button must be stored in the ribbon with this same ID.
        /// </summary>
        internal static string RibbonButtonID = "Survey Template Manager";

        /// <summary>
        /// The application ID, which must be unique amongst all
        /// applications and tools.  We generate a new one of these for each
        /// one and then use it throughout the entire project.  Do not generate
        /// a new one without having a good reason.  If you already have one, 
        /// it must be set in the field below and never changed.
        /// </summary>
        internal static Guid ToolId = new Guid("1be31403-3a36-4c61-9749-ec4e68eeaa27");

        /// <summary>
        /// Holds a reference to our application's main form.
        /// </summary>
        internal static DescriptionKeySetExportForm m_MainForm = null;

        /// <summary>
        /// Placeholder entries shown in the pickers. Code that reads a selected name must compare
        /// against these strings before treating the selection as an existing DKS or FPD.
        /// </summary>
        internal static string CreateDKS = "<Create New DKS>";
        internal static string CreateFPD = "<Create New FPD>";

        /// <summary>
        /// The caption order must match the FPD_* indexes below. Caption i labels column FPD index
        /// i, so inserting or reordering a caption shifts every later column.
        /// </summary>
        internal static List<string> ColumnCaptionsFigurePrefixDatabase = new List<string>()
        {
            "Name", 
            "Breakline", 
            "Lot Line", 
            "Layer", 
            "Style",
            "Site"
        };

        /// <summary>
        /// Zero-based column indexes into ColumnCaptionsFigurePrefixDatabase, running 0..5 for six
        /// captions. Keep them contiguous and in step with the list.
        /// </summary>
        internal const int FPD_NAME = 0;
        internal const int FPD_BREAKLINE = 1;
        internal const int FPD_LOTLINE = 2;
        internal const int FPD_LAYER = 3;
        internal const int FPD_STYLE = 4;
        internal const int FPD_SITE = 5;


        /// <summary>
        /// Zero-based column indexes into ColumnCaptionsDescriptionKeySet, running 0..20 for 21
        /// captions. Several captions repeat "Checked Yes/No", so callers must address those
        /// columns by index, never by caption text.
        /// </summary>
        internal const int DKS_CODE = 0;
        internal const int DKS_POINTSTYLE = 1;
        internal const int DKS_BLOCK = 2;
        internal const int DKS_POINTLABELSTYLE = 3;
        internal const int DKS_FORMAT = 4;
        internal const int DKS_LAYER = 5;
        internal const int DKS_SCALEPARAM = 6;
        internal const int DKS_FIXEDSCALEPARAM = 7;
        internal const int DKS_FIXEDSCALEPARAMCHECK = 8;
        internal const int DKS_USEDRAWINGSCALE = 9;
        internal const int DKS_APPLYTOXY = 10;
        internal const int DKS_APPLYTOZ = 11;
        internal const int DKS_MARKERROTATIONPARAM = 12;
        internal const int DKS_MARKERROTATIONPARAMCHECKED = 13;
        internal const int DKS_MARKERFIXEDROTATION = 14;
        internal const int DKS_MARKERFIXEDROTATIONCHECKED = 15;
        internal const int DKS_LABELROTATIONPARAM = 16;
        internal const int DKS_LABELROTATIONCHECKED = 17;
        internal const int DKS_LABELFIXEDROTATION = 18;
        internal const int DKS_LABELFIXEDROTATIONCHECKED = 19;
        internal const int DKS_ROTATIONDIRECTION = 20;


        /// <summary>
        /// Twenty-one captions in the same order as DKS_* and *_COL_INDEX. The first caption holds
        /// an embedded CRLF, so it shows on two lines in a header. A lookup by caption must include
        /// the "\r\n".
        /// </summary>
        internal static List<string> ColumnCaptionsDescriptionKeySet = new List<string>()
        {
            "Code",
            "Point Style",
            "Block Name",
            "Point Label Style",
            "Format",
            "Layer",
            "Scale Parameter\r\nAlways Checked",
            "Fixed Scale Parameter",
            "Checked Yes/No",
            "Use Drawing Scale Y/N",
            "Apply to X - Y Yes/No",
            "Apply to Z Yes/No",
            "Marker Rotation Parameter",
            "Checked Yes/No",
            "Marker Fixed Rotation",
            "Checked Yes/No",
            "Label Rotate Parameter",
            "Checked Yes/No",
            "Label Fixed Rotation",
            "Checked Yes/No",
            "Rotation Direction"
        };


        /// <summary>
        /// A second set of names for the same 0..20 columns as DKS_*. For example,
        /// APPLYFIXEDSCALEPARAM_COL_INDEX and DKS_FIXEDSCALEPARAMCHECK are both 8. Change both sets
        /// together or they will point at different columns.
        /// </summary>
        internal const int CODE_COL_INDEX = 0;
        internal const int POINTSTYLE_COL_INDEX = 1;
        internal const int BLOCKNAME_COL_INDEX = 2;
        internal const int POINTLABELSTYLE_COL_INDEX = 3;
        internal const int FORMAT_COL_INDEX = 4;
        internal const int LAYER_COL_INDEX = 5;
        internal const int SCALEPARAMETER_COL_INDEX = 6;
        internal const int FIXEDSCALEPARAM_COL_INDEX = 7;
        internal const int APPLYFIXEDSCALEPARAM_COL_INDEX = 8;
        internal const int APPLYDRAWINGSCALE_COL_INDEX = 9;
        internal const int APPLYSCALEXY_COL_INDEX = 10;
        internal const int APPLYSCALEZ_COL_INDEX = 11;
        internal const int MARKERROTATIONPARAM_COL_INDEX = 12;
        internal const int APPLYMARKERROTATIONPARAM_COL_INDEX = 13;
        internal const int FIXEDMARKERROTATION_COL_INDEX = 14;
        internal const int APPLYFIXEDMARKERROTATION_COL_INDEX = 15;
        internal const int LABELROTATIONPARAM_COL_INDEX = 16;
        internal const int APPLYLABELROTATIONPARAM_COL_INDEX = 17;
        internal const int FIXEDLABELROTATION_COL_INDEX = 18;
        internal const int APPLYFIXEDLABELROTATION_COL_INDEX = 19;
        internal const int ROTATIONDIRECTION_COL_INDEX = 20;

        internal static UserCommand SelectedCommand;

        /// <summary>
        /// Gets the repo data for the application.
        /// </summary>
        internal static ProductDeploymentData ProductData
        {
            // Lazily loads the deployment data from the folder holding this assembly. It loads
            // once and is cached for the session.
            get
            {
                // If loading returns null, the next access tries again.
                if (null == m_ProductData)
                {
                    m_ProductData = ProductDeploymentData.LoadFromProductFolder(
                        "AUTHORIZATION-KEY-PLACEHOLDER",
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                }

                return m_ProductData;
            }
        }

        /// <summary>
        /// Extracts the Description from the ProductDeployment.config file in the root folder.
        /// This description is determined by what the marketing department wants to say
        /// about the application and we don't restrict the ability for there to be a
        /// friendlier name here, with a mixture or spaces and letters of any case, because
        /// it's only a description for exposure on the Tool Selector.
        /// 
        /// This field is stored in the ProductDeployment.config file to make it easy for 
        /// marketing to make changes from time to time without us having to recompile anything.
        /// </summary>
        internal static string ApplicationDescription
        {
            get
            {
                return ProductData.GetDescription(ToolId);
            }
        }

        /// <summary>
        /// Returns the name of this app as should be displayed on Windows screens.
        /// </summary>
        /// <returns></returns>
        internal static string GetApplicationDisplayName()
        {
            return "Survey Template Manager";
        }

        /// <summary>
        /// Validates the environment and shows the application's main form,
        /// either modeless or as a dialog.
        /// </summary>
        /// <returns></returns>
        internal static DescriptionKeySetExportForm ShowMainForm()
        {
            // Runs before the form is created, so the AutoCAD version fields are set by the time
            // anything reads them. An unsupported host throws here, and no form is opened.
            ValidateEnvironment();

            // The form instance is reused across calls. It is created again only while the field
            // is null.
            if (null == m_MainForm)
                m_MainForm = new DescriptionKeySetExportForm();

            // In the default modal mode this call blocks until the form closes. The method then
            // returns the closed form.
            if (IsMainWindowModeless)
                m_MainForm.Show();
            else
                m_MainForm.ShowDialog();

            return m_MainForm;
        }

        /// <summary>
        /// Uses the ProductDeployment.config file in the app root folder to determine
        /// if the installed version of this app is free or costs money.
        /// </summary>
        internal static bool AmIFree
        {
            get
            {
                return ProductData.IsFree(ToolId);
            }
        }

        /// <summary>
        /// Get's/sets the name of the version of AutoCAD to use in deployment
        /// and other places where strings are required.
        /// One of these four fields will be set when we validate the environment.
        /// </summary>
        internal static string AutoCADVersionNumber { get; set; }

        /// <summary>
        /// Get's/sets the name of the version of AutoCAD to use in deployment
        /// and other places where strings are required.
        /// One of these four fields will be set when we validate the environment.
        /// </summary>
        internal static string AutoCADVersionBuild { get; set; }

        /// <summary>
        /// Get's/sets the name of the version of AutoCAD to use in deployment
        /// and other places where strings are required.
        /// One of these four fields will be set when we validate the environment.
        /// </summary>
        internal static string AutoCADVersionMinor { get; set; }

        /// <summary>
        /// Get's/sets the name of the version of AutoCAD to use in deployment
        /// and other places where strings are required.
        /// One of these four fields will be set when we validate the environment.
        /// </summary>
        internal static string AutoCADVersionMajor { get; set; }

        /// <summary>
        /// Get's/sets the name of the language version of AutoCAD to use in deployment
        /// and other places where strings are required.
        /// One of these four fields will be set when we validate the environment.
        /// </summary>
        internal static string AutoCADLanguage { get; set; }

        /// <summary>
        /// Returns the autocad version with its internal version (major.minor) e.g. 2025 (25.0)
        /// </summary>
        internal static string Version
        {
            get
            {
                // Reads fields that only ValidateEnvironment sets. Called earlier, it gives "
                // (.)".
                return $"{AutoCADVersionNumber} ({AutoCADVersionMajor}.{AutoCADVersionMinor})";
            }
        }

        /// <summary>
        /// Calculates the folder where a user's app settings will be
        /// stored.  We store our files in the Common files of the current
        /// user's documents folder.
        /// </summary>
        /// <returns></returns>
        internal static string GetApplicationSettingsFolder()
        {
            // Settings path: the parent of the Common Documents folder, then "TELBEZO Software",
            // then the tool's display name.
            string retval = string.Empty;
            var toolName = GetApplicationDisplayName();
            string docsFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            string docsFolderParent = Path.GetDirectoryName(docsFolder);
            string telbezoSoftwareFolder = Path.Combine(docsFolderParent, "TELBEZO Software");
            retval = Path.Combine(telbezoSoftwareFolder, toolName);
            {
                // Migration runs only when the new folder does not exist yet. An existing folder,
                // even an empty one, is never merged with the legacy one.
                if (!Directory.Exists(retval))
                {
                    // look at legacy folders that we want to copy to the new folder from:
                    // look in the All Users profile first:
                    string commonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    string allUsersTELBEZOFolder = Path.Combine(commonApplicationData, "TELBEZO");
                    string allUsersToolFolder = Path.Combine(allUsersTELBEZOFolder, toolName);
                    if (Directory.Exists(allUsersToolFolder))
                    {
                        try
                        {
                            // Moving is tried first so the legacy folder does not stay behind. If
                            // the move fails, for example across volumes or because files are
                            // locked, the contents are copied instead. Errors from the copy are
                            // ignored.
                            Directory.Move(allUsersToolFolder, retval);
                        }
                        catch
                        {
                            try
                            {
                                CopyDirectory(allUsersToolFolder, retval, true);
                            }
                            catch { }
                        }
                    }

                    // Covers both the case with no legacy folder and a migration that failed.
                    if (!Directory.Exists(retval))
                    {
                        try
                        {
                            Directory.CreateDirectory(retval);
                        }
                        catch
                        {
                            // If the folder cannot be created, settings go to the temp folder.
                            // Callers must not assume the returned path is the per-tool folder.
                            retval = Path.GetTempPath();
                        }
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Calculates the folder where a user's app settings will be
        /// stored.  We store our files in profile folder of whatever
        /// user is currently logged in.
        /// </summary>
        /// <returns></returns>
        internal static string GetUserSettingsFolder()
        {
            // Same layout and migration as GetApplicationSettingsFolder, but rooted at the roaming
            // ApplicationData folder of the current user.
            string retval = string.Empty;
            var toolName = GetApplicationDisplayName();
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string telbezoSoftwareFolder = Path.Combine(appData, "TELBEZO Software");
            retval = Path.Combine(telbezoSoftwareFolder, toolName);
            {
                if (!Directory.Exists(retval))
                {
                    // look at legacy folders that we want to copy to the new folder from:
                    string appDataTELBEZOFolder = Path.Combine(appData, "TELBEZO");
                    string appDataToolFolder = Path.Combine(appDataTELBEZOFolder, toolName);
                    if (Directory.Exists(appDataToolFolder))
                    {
                        try
                        {
                            // Move first, with a recursive copy as the fallback. A failure in both
                            // leaves nothing, and the folder is created empty below.
                            Directory.Move(appDataToolFolder, retval);
                        }
                        catch
                        {
                            try
                            {
                                CopyDirectory(appDataToolFolder, retval, true);
                            }
                            catch { }
                        }
                    }

                    if (!Directory.Exists(retval))
                    {
                        try
                        {
                            Directory.CreateDirectory(retval);
                        }
                        catch
                        {
                            // If creation fails, the temp folder is used, so the settings file can
                            // end up there.
                            retval = Path.GetTempPath();
                        }
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Recursive copy. Directories are listed before the destination is created, and
        /// FileInfo.CopyTo without overwrite throws on an existing file. Any exception, including
        /// the throw for a missing source, is swallowed, so a partial copy can be left behind with
        /// no report.
        /// </summary>
        static void CopyDirectory(string sourceDir, string destinationDir, bool recursive)
        {
            try
            {
                // Get information about the source directory
                var dir = new DirectoryInfo(sourceDir);

                // Check if the source directory exists
                if (!dir.Exists)
                    throw new DirectoryNotFoundException("Source directory not found: " + dir.FullName);

                // Cache directories before we start copying
                DirectoryInfo[] dirs = dir.GetDirectories();

                // Create the destination directory
                Directory.CreateDirectory(destinationDir);

                // Get the files in the source directory and copy to the destination directory
                foreach (FileInfo file in dir.GetFiles())
                {
                    string targetFilePath = Path.Combine(destinationDir, file.Name);
                    file.CopyTo(targetFilePath);
                }

                // If recursive and copying subdirectories, recursively call this method
                if (recursive)
                {
                    foreach (DirectoryInfo subDir in dirs)
                    {
                        string newDestinationDir = Path.Combine(destinationDir, subDir.Name);
                        CopyDirectory(subDir.FullName, newDestinationDir, true);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Gets the authorization key for the licensing service.
        /// NEVER let the end-user know about this key.
        /// </summary>
        /// <returns></returns>
        internal static string GetApplicensingUtilsAuthorizationKey()
        {
            string retval = "YOUR-LICENSING-AUTHORIZATION-KEY";

            return retval;
        }

        /// <summary>
        /// Validates that the environment in which this application is
        /// deployed is the supported AutoCAD environment.
        /// Throws an exception if it's not.
        /// This method populates the following values:
        ///     AutoCADVersionNumber
        ///     AutoCADVersionMajor
        ///     AutoCADVersionMinor
        ///     AutoCADVersionBuild
        ///     AutoCADLanguage
        /// </summary>
        internal static void ValidateEnvironment()
        {
            // The supported release is fixed here. The host's internal major.minor version must
            // equal "25.0", otherwise this throws.
            AutoCADVersionNumber = "2025";
            string acadVersionNumberFromAssembly = "25.0";
            AutoCADVersionMajor = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major.ToString();
            AutoCADVersionMinor = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor.ToString();
            AutoCADVersionBuild = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build.ToString();

            // Converts the host's product LCID to a culture. Its English name is stored for
            // licensing, analytics and error reports.
            var language = new CultureInfo(SystemObjects.DynamicLinker.ProductLcid);
            AutoCADLanguage = language?.EnglishName;

            string internalAcadVersionNumber = $"{AutoCADVersionMajor}.{AutoCADVersionMinor}";
            if (acadVersionNumberFromAssembly != internalAcadVersionNumber)
            {
                throw new Exception($"This add-in only works in Civil 3D {AutoCADVersionNumber}.  (Internal app version found = {internalAcadVersionNumber})");
            }
        }

        /// <summary>
        /// Standard exception handler that requires an exception object and a qualifier 
        /// of what action was being taken when the exception occurred.The qualifier 
        /// looks like this:  "acquiring a license".  Notice the lower 'a'.
        /// </summary>
        /// <param name="ex">The exception thrown.</param>
        /// <param name="actionBeingTaken">User specified string of action being taken when the exception occurred.  For example: "importing an XML file"</param>
        internal static void ShowException(Exception ex, string actionBeingTaken, IWin32Window? parentWindow = null)
        {
            Exception fullException = null;

            // A null, empty or whitespace-only action passes the exception through unchanged.
            // Otherwise it is wrapped, with the original as InnerException. For example,
            // "importing an XML file" gives "An error occurred when importing an XML file --
            // <message>".
            if (string.IsNullOrEmpty(actionBeingTaken) || string.IsNullOrEmpty(actionBeingTaken.Trim()))
                fullException = ex;
            else
            {
                string message = string.Format("An error occurred when {0} -- {1}", actionBeingTaken, ex.Message);
                fullException = new Exception(message, ex);
            }

            ExceptionDialog.ShowDialog(fullException, GetApplicationDisplayName(),
                System.Reflection.Assembly.GetExecutingAssembly(), AutoCADVersionNumber, 
                AutoCADVersionBuild, AutoCADLanguage, parentWindow);
        }

        internal static void ContactSupport(TELBEZOSupportType supportType, IWin32Window? parentForm)
        {
            try
            {
                // Errors, including a failure to load ProductData, are shown to the user instead
                // of thrown.
                string formTitle = ProductData.Name + " - " + GetApplicationDisplayName();
                TELBEZOSupport.ContactSupport(supportType, Version, formTitle, System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                ShowException(ex, "contacting support", parentForm);
            }
        }

        /// <summary>
        /// This is the preferred way to find out if a license is valid
        /// during a session in which you already have a license.  This method
        /// actually does not call the web when it's called in rapid succession
        /// with the last call.
        /// </summary>
        /// <param name="licenseManager"></param>
        /// <returns></returns>
        internal static bool LicenseIsStillValid(LicenseManager? licenseManager)
        {
            // A null manager counts as valid. Callers that never got a manager, such as the
            // unlicensed path below, are never blocked here.
            if (null != licenseManager)
            {
                var result = licenseManager.IsLicenseStillValid(true);
                return result.IsStillValid;
            }

            return true;
        }

        /// <summary>
        /// Should be called when the application starts with ownerForm
        /// being null.  The licenseAcquired variable tells whether or not
        /// the product is licensed or not.  You can use the licenseManager variable
        /// (non-null if licenseAcquired) to record usage.  If licenseManager returns null
        /// and licenseAcquired is false, technically we are not tracking usage.
        /// </summary>
        /// <param name="licenseManager"></param>
        /// <param name="licenseAcquired"></param>
        internal static void InitializeLicensing(ref LicenseManager? licenseManager, 
            ref bool licenseAcquired, IWin32Window? ownerForm = null)
        {
            try
            {
                // Reset first, so the value is false on every early return and on every exception.
                licenseAcquired = false;
                var appRootFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Uses the AutoCAD version fields, so ValidateEnvironment must have run before
                // this.
                var licenseManagerParams = new LicenseManagerParams(ToolId, appRootFolder,
                    TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production,
                    TELBEZO.Client.Shared.TelbezoEnvironment.Production, AutoCADVersionNumber,
                    AutoCADVersionBuild, AutoCADLanguage, Assembly.GetExecutingAssembly(),
                    ownerForm, true, true, true);
                
                licenseManager = new LicenseManager(GetApplicensingUtilsAuthorizationKey(), licenseManagerParams, false);
                var licenseType = licenseManager.GetProductLicense();

                switch (licenseType)
                {
                    // With no license, the manager is disposed and set to null, and
                    // licenseAcquired stays false. Any other license type, not only Paid, reaches
                    // the true below.
                    case LicenseType.None:
                        {
                            licenseManager.Dispose();
                            licenseManager = null;
                            return;
                        }

                    case LicenseType.Paid:
                        {
                            break;
                        }
                }

                licenseAcquired = true;
            }
            catch (Exception ex)
            {
                // A failure is reported, not thrown. licenseManager may still hold a manager
                // created before the error.
                ShowException(ex, "acquiring a license", null);
            }
        }
        

        #region Application Analytics Tracking / Session Handling
        /// <summary>
        /// TELBEZO Analytics Client
        /// </summary>
        internal static IAppAnalyticsClient AnalyticsClient
        {
            get
            {
                // Built once, on first access. A session is started as part of building it.
                if (_appSessionAnalyticsClient == null)
                {
                    string rootDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    string toolVersion = ProductInformation.GetInstalledTELBEZOProductVersion(rootDir);

                    TelbezoAppInfo appInfo = new TelbezoAppInfo(ToolId, GetApplicationDisplayName(), toolVersion);
                    TelbezoProductInfo productInfo = new TelbezoProductInfo(ProductData.Id, ProductData.Name, toolVersion);


                    AutodeskAppInfo autoCADInfo = new AutodeskAppInfo(AutoCADVersionNumber, Version, AutoCADVersionBuild, AutoCADLanguage);

                    TelbezoUserInfo? userInfo = null;

                    // Signed-in user details are optional. Any failure in authentication sends the
                    // analytics without user info instead of stopping the client from being built.
                    try
                    {
                        AddInAuthentication authClient = new AddInAuthentication("YOUR-ADDIN-AUTH-CLIENT-ID",
                            TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production);
                        User currentUser = authClient.GetSignedInUser();
                        TelbezoOrganizationInfo organizationInfo = new TelbezoOrganizationInfo(currentUser.OrganizationId,
                            currentUser.OrganizationName);
                        userInfo = new TelbezoUserInfo(currentUser.Id, currentUser.Email, currentUser.DisplayName,
                            organizationInfo);
                    }
                    catch
                    {
                        userInfo = null;
                    }

                    _appSessionAnalyticsClient = new AppAnalyticsClient("YOUR-ANALYTICS-APP-CLIENT-ID",
                        appInfo, productInfo, autoCADInfo, userInfo);
                    _appSessionAnalyticsClient.StartSession();
                }

                return _appSessionAnalyticsClient;
            }
        }

        static IAppAnalyticsClient? _appSessionAnalyticsClient;

        /// <summary>
        /// Should manually be called (see IAppAnalyticsClient docs) when the application starts handling engagement events
        /// </summary>
        internal static void StartSession()
        {
            // The getter never returns null. Its first use has already started a session, so
            // calling this right after first access starts it a second time.
            AnalyticsClient?.StartSession();
        }

        /// <summary>
        /// Should manually be called (see IAppAnalyticsClient docs) when the application stops handling engagement events
        /// </summary>
        internal static void EndSession()
        {
            AnalyticsClient?.EndSession();
        }
        #endregion
    }
}
