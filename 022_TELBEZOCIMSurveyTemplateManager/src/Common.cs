/*
 * Provides the shared static state and helpers for the add-in: product metadata, the cached export
 * form, data folders, licensing, support and analytics. `ShowExportForm` first calls
 * `InitializeVersionInfo`, which fills the version fields. `GetProductVersionString`, the error
 * dialog, the license manager parameters and the analytics client all read those fields
 * afterwards. Product deployment data and the analytics client are each created lazily on first
 * request and cached in static fields. The two folder helpers resolve a per-product directory, try
 * to migrate an older folder into it, and fall back to the temp path when it cannot be created.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;

using Autodesk.AutoCAD.Windows;

using TELBEZO.Analytics.Client;

using TELBEZO.Analytics.Shared;

using TELBEZO.Analytics.Shared.Models;

using TELBEZO.Authentication.Shared;

using TELBEZO.Authentication.AddIns;

using TELBEZO.CIM.SurveyTemplateManager.Classes;

using TELBEZO.Client.Shared;

using TELBEZO.Licensing.Client2;

using TELBEZO.Products.Data;

using TELBEZO.Util.CommonDialogs;

using TELBEZO.Util.DebugTools;

using System;

using System.Collections.Generic;


using System.IO;

using System.Globalization;

using System.Reflection;

using System.Runtime.CompilerServices;

using System.Windows.Forms;



namespace TELBEZO.CIM.SurveyTemplateManager

{
    internal static class Common

    {

        /// <summary>
        /// Selects how `ShowExportForm` displays the form: `true` uses `Show` and returns at once,
        /// `false` uses `ShowDialog` and blocks until the form closes.
        /// </summary>
        internal static bool IsModeless = false;

        internal static string AppDisplayName = "APP_DISPLAY_NAME";

        /// <summary>
        /// Holds the same literal that `GetProductFolderName` returns, but that method returns its
        /// own constant rather than reading this field.
        /// </summary>
        internal static string DefaultProductFolder = "ShowDescriptionKeySetExport";

        /// <summary>
        /// Key used for description and free-product lookups in the deployment data, in the license
        /// manager parameters and in the analytics app info.
        /// </summary>
        internal static Guid ProductGuid = new Guid("00000000-0000-0000-0000-000000000000");

        /// <summary>
        /// Cache filled on first call to `GetProductDeploymentData`; it is null until then.
        /// </summary>
        private static ProductDeploymentData _productDeploymentData;

        internal static string ProductCaption = "PRODUCT_CAPTION";

        internal static string ProductAlias = "PRODUCT_ALIAS";

        /// <summary>
        /// Six keys, all distinct.
        /// </summary>
        internal static List<string> PrimaryDescriptionKeys = new List<string>()
        {
            "KEY_01",
            "KEY_02",
            "KEY_03",
            "KEY_04",
            "KEY_05",
            "KEY_06"
        };

        /// <summary>
        /// 21 entries, not de-duplicated: KEY_14 appears five times and KEY_04 is also in the
        /// primary list, so anything iterating this list sees repeats.
        /// </summary>
        internal static List<string> SecondaryDescriptionKeys = new List<string>()
        {
            "KEY_07",
            "KEY_08",
            "KEY_09",
            "KEY_10",
            "KEY_11",
            "KEY_04",
            "KEY_12",
            "KEY_13",
            "KEY_14",
            "KEY_15",
            "KEY_16",
            "KEY_17",
            "KEY_18",
            "KEY_14",
            "KEY_19",
            "KEY_14",
            "KEY_20",
            "KEY_14",
            "KEY_21",
            "KEY_14",
            "KEY_22"
        };

        /// <summary>
        /// Single form instance reused across calls to `ShowExportForm`; it is created only when
        /// this is null.
        /// </summary>
        internal static DescriptionKeySetExportForm DescriptionKeySetForm = null;

        internal static UserCommand CurrentUserCommand;

        /// <summary>
        /// The five version fields stay null until `InitializeVersionInfo` runs, so getters called
        /// earlier return null.
        /// </summary>
        private static string _productCode;

        private static string _productLocale;

        private static string _productBuild;

        private static string _productMajorVersion;

        private static string _productMinorVersion;

        /// <summary>
        /// Cache for the analytics client, built by `GetAnalyticsClient` on first use.
        /// </summary>
        private static IAppAnalyticsClient _appAnalyticsClient;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductDescription()
        {
            return GetProductDeploymentData().GetDescription(ProductGuid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsProductFree()
        {
            return GetProductDeploymentData().IsFree(ProductGuid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ProductDeploymentData GetProductDeploymentData()
        {
            // Loads only once; every later call returns the cached object.
            if (_productDeploymentData == null)
            {
                // Reads the deployment data from the folder containing the executing assembly, so
                // it depends on where the add-in DLL is installed.
                _productDeploymentData = ProductDeploymentData.LoadFromProductFolder("PRODUCT_INFORMATION", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }

            return _productDeploymentData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductFolderName()
        {
            return "ShowDescriptionKeySetExport";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DescriptionKeySetExportForm ShowExportForm()
        {
            // Runs before the form is created, so a version mismatch throws out of this method and
            // no form is shown.
            InitializeVersionInfo();

            if (DescriptionKeySetForm == null)
            {
                DescriptionKeySetForm = new DescriptionKeySetExportForm();
            }

            if (IsModeless)
            {
                DescriptionKeySetForm.Show();
            }
            else
            {
                DescriptionKeySetForm.ShowDialog();
            }

            return DescriptionKeySetForm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductCode() => _productCode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProductCode(string value) => _productCode = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductLocale() => _productLocale;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProductLocale(string value) => _productLocale = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductBuild() => _productBuild;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProductBuild(string value) => _productBuild = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductMajorVersion() => _productMajorVersion;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProductMajorVersion(string value) => _productMajorVersion = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductMinorVersion() => _productMinorVersion;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProductMinorVersion(string value) => _productMinorVersion = value;

        /// <summary>
        /// Concatenates code, a space, and major.minor; for example a code of "X" with version 24.3
        /// gives "X 24.3". Unset parts become empty strings, and the trailing "" adds nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductVersionString() => GetProductCode() + " " + GetProductMajorVersion() + "." + GetProductMinorVersion() + "";

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSharedDocumentsFolder()
        {
            string productDataFolder = string.Empty;
            var productFolderName = GetProductFolderName();

            // get the common documents path
            var pathToList = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments);
            // Takes the parent of the common documents folder, so the product folder is created
            // beside it rather than inside it.
            var fullPath = System.IO.Path.GetDirectoryName(pathToList);

            pathToList = System.IO.Path.Combine(fullPath, "TELBEZO Survey");


            productDataFolder = System.IO.Path.Combine(pathToList, productFolderName);
            // Migration and creation run only when the target folder is missing; an existing
            // folder is returned unchanged.
            if (!Directory.Exists(productDataFolder))
            {
                var pathToList2 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                // The older location is under common application data, using the same "TELBEZO
                // Survey" and product-folder layout.
                var oldDataPath = System.IO.Path.Combine(pathToList2, "TELBEZO Survey");

                var oldDataFolder = System.IO.Path.Combine(oldDataPath, productFolderName);


                if (Directory.Exists(oldDataFolder))
                {
                    try
                    {
                        // A move is tried first, which fails, for example, when the source and
                        // target are on different volumes or the source is in use; the recursive
                        // copy then runs instead.
                        Directory.Move(oldDataFolder, productDataFolder);
                    }
                    catch
                    {
                        try
                        {
                            // Any failure in the copy is swallowed, and a partial copy may leave
                            // the target folder existing.
                            CopyDirectory(oldDataFolder, productDataFolder, true);
                        }
                        catch
                        {
                        }
                    }
                }
                // Checked again because the move or copy may already have produced the folder.
                if (!Directory.Exists(productDataFolder))
                {
                    try
                    {
                        Directory.CreateDirectory(productDataFolder);
                    }
                    catch
                    {
                        // If the folder cannot be created, callers get the system temp directory
                        // instead, so the returned path is never empty.
                        productDataFolder = Path.GetTempPath();
                    }
                }
            }

            return productDataFolder;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetAppDataFolder()
        {
            // Same pattern as `GetSharedDocumentsFolder`, but rooted in the current user's roaming
            // application data folder.
            string productDataFolder = string.Empty;
            var productFolderName = GetProductFolderName();

            var pathToList = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            var fullPath = System.IO.Path.Combine(pathToList, "TELBEZO Survey");


            productDataFolder = System.IO.Path.Combine(fullPath, productFolderName);
            if (!Directory.Exists(productDataFolder))
            {
                
                // This path is built from the same `pathToList` and folder name as `fullPath`, so
                // `oldDataFolder` is the same path as `productDataFolder`.
                var oldDataPath = System.IO.Path.Combine(pathToList, "TELBEZO Survey");

                var oldDataFolder = System.IO.Path.Combine(oldDataPath, productFolderName);


                if (Directory.Exists(oldDataFolder))
                {
                    try
                    {
                        Directory.Move(oldDataFolder, productDataFolder);
                    }
                    catch
                    {
                        try
                        {
                            CopyDirectory(oldDataFolder, productDataFolder, true);
                        }
                        catch
                        {
                        }
                    }
                }
                if (!Directory.Exists(productDataFolder))
                {
                    try
                    {
                        Directory.CreateDirectory(productDataFolder);
                    }
                    catch
                    {
                        // Falls back to the temp directory when creation fails.
                        productDataFolder = Path.GetTempPath();
                    }
                }
            }

            return productDataFolder;
        }


        /// <summary>
        /// Copies files and, when `copySubDirs` is true, recurses into each subdirectory. Every
        /// exception, including the one thrown for a missing source, is caught and discarded, so a
        /// failure stops the copy part-way without telling the caller.
        /// </summary>
        private static void CopyDirectory(string sourceDirName, string destDirName, bool copySubDirs)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(sourceDirName);

                if (!dir.Exists)
                {
                    throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + dir.FullName);
                }
                // Subdirectories are listed before the destination is created, which matters when
                // the destination lies inside the source.
                DirectoryInfo[] dirs = dir.GetDirectories();

                // If the destination directory doesn't exist, create it.
                Directory.CreateDirectory(destDirName);

                // Get the file contents of the directory to copy.
                FileInfo[] files = dir.GetFiles();

                foreach (FileInfo file in files)
                {
                    // Create the path to the new copy of the file.
                    string temppath = Path.Combine(destDirName, file.Name);

                    // Copy the file.
                    file.CopyTo(temppath);
                }

                // If copySubDirs is true, copy the subdirectories.
                if (copySubDirs)
                {
                    foreach (DirectoryInfo subdir in dirs)
                    {
                        // Create the subdirectory.
                        string temppath = Path.Combine(destDirName, subdir.Name);

                        // Copy the subdirectories.
                        CopyDirectory(subdir.FullName, temppath, copySubDirs);
                    }
                }
            }
            catch (Exception)
            {

            }

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetLicenseKey()
        {
            var path = String.Empty;

            // Returns a fixed relative path, which `CheckLicense` passes as the first argument to
            // the `LicenseManager` constructor.
            path = @"TELBEZO CIM\SurveyTemplateManager\globalcoordinatefolders.txt";

            return path;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeVersionInfo()
        {
            // Overwrites the product code on every call; this value then appears in the version
            // string, error dialogs, license parameters and analytics.
            SetProductCode("https://app.autodesk.com?name=TELBEZO.DescriptionKeySetExportAPP");


            // Built from two invariant-culture NumberFormat properties joined by '.', so it does
            // not change with the running AutoCAD.
            string expectedAutocadVersion = $"{System.Globalization.CultureInfo.InvariantCulture.NumberFormat.CurrencyDecimalSeparator}.{System.Globalization.CultureInfo.InvariantCulture.NumberFormat.CurrencySymbol}";

            SetProductMajorVersion(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major.ToString());

            SetProductMinorVersion(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor.ToString());

            SetProductBuild(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build.ToString());

            // The locale comes from the host product's LCID and is stored as the culture's English
            // name.
            CultureInfo unexpectedCulture = new CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid);

            SetProductLocale(unexpectedCulture?.EnglishName);
            // The runtime version is formatted as major.minor from the values just stored; for
            // example, major 24 and minor 3 give "24.3".
            string expectedRuntimeVersion = string.Format("{0}.{1}", GetProductMajorVersion(), GetProductMinorVersion());

            // Any difference between the two strings throws, and the message names the product
            // code and the runtime version string.
            if (expectedAutocadVersion != expectedRuntimeVersion)
            {
                throw new Exception(string.Format("This version of {0} was built for Autocad version {1}. You must use that version of Autocad to run this plugin", GetProductCode(), expectedRuntimeVersion));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowErrorDialog(Exception ex, string customMessage, IWin32Window parent)
        {
            Exception exception = null;
            // A null, empty or whitespace-only custom message passes the original exception
            // through unchanged.
            if (string.IsNullOrEmpty(customMessage) || string.IsNullOrEmpty(customMessage.Trim()))
            {
                exception = ex;
            }
            else
            {
                // For example, "There was a problem checking the license" with an exception
                // message "Timeout" becomes "Error: There was a problem checking the
                // license.\r\nMessage: 'Timeout'", with the original kept as the inner exception.
                var message = string.Format("Error: {0}.\r\nMessage: '{1}'", customMessage, ex.Message);
                exception = new Exception(message, ex);
            }

            // Passes the folder name, the assembly and the version fields to the dialog, so these
            // show whatever `InitializeVersionInfo` last set, or null.
            ExceptionDialog.ShowDialog(exception, GetProductFolderName(), Assembly.GetExecutingAssembly(), GetProductCode(), GetProductBuild(), GetProductLocale(), parent);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendSupportRequest(TELBEZOSupportType supportType, IWin32Window parent)
        {
            try
            {
                // The contact details are the deployment data name and the product folder name on
                // separate lines.
                var contactDetails = GetProductDeploymentData().Name + Environment.NewLine + GetProductFolderName();
                TELBEZOSupport.ContactSupport(supportType, GetProductVersionString(), contactDetails, Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                // Failures while opening support are shown to the user rather than thrown to the
                // caller.
                ShowErrorDialog(ex, "There was a problem showing the Support dialog ", parent);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLicenseValid(LicenseManager licenseManager)
        {
            // A null manager counts as valid, which matches `CheckLicense` nulling the manager
            // when the license is undetermined.
            if (licenseManager != null)
            {
                // check the license is still valid
                IsLicenseStillValidResult licenseValidResult = licenseManager.IsLicenseStillValid(true);

                // The result depends entirely on the manager's `IsLicenseStillValid(true)` answer.
                return licenseValidResult.IsStillValid;
            }

            // if there isn't a license manager then it is because there isn't a license set to be on.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CheckLicense(ref LicenseManager licenseManager, ref bool hasLicense, IWin32Window parent = null)
        {
            try
            {
                //assume we don't have a license
                hasLicense = false;

                var assemblyExecutingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // Built from the current product code, build and locale, so
                // `InitializeVersionInfo` should have run before this.
                LicenseManagerParams managerParams = new LicenseManagerParams(ProductGuid, assemblyExecutingPath, AuthenticationEnvironment.Production, TelbezoEnvironment.TELBEZOOnline, GetProductCode(), GetProductBuild(), GetProductLocale(), Assembly.GetExecutingAssembly(), parent, true, true, true);
                // Assigned through the ref parameter before the license query, so if
                // `GetProductLicense` throws, the caller keeps this new manager while `hasLicense`
                // stays false.
                licenseManager = new LicenseManager(GetLicenseKey(), managerParams, false);

                LicenseType licenseType = licenseManager.GetProductLicense();

                switch (licenseType)
                {
                    case LicenseType.UNDETERMINED:
                        {
                            // An undetermined license disposes the manager and hands back null,
                            // with `hasLicense` left false.
                            licenseManager.Dispose();
                            licenseManager = null;

                            // User not licensed
                            return;
                        }
                    default:
                        {

                            break;
                        }
                }
                // Any license type other than UNDETERMINED counts as licensed.
                hasLicense = true;
            }
            catch (Exception ex)
            {
                // Errors are shown with no parent window, even when a parent was passed in.
                ShowErrorDialog(ex, "There was a problem checking the license", null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IAppAnalyticsClient GetAnalyticsClient()
        {
            // Built once; later calls return the same client without starting another session.
            if (_appAnalyticsClient == null)
            {
                var assemblyExecutingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                var productVersion = ProductInformation.GetInstalledTELBEZOProductVersion(assemblyExecutingPath);
                var telbezoAppInfo = new TelbezoAppInfo(ProductGuid, GetProductFolderName(), productVersion);
                var telbezoProductInfo = new TelbezoProductInfo(GetProductDeploymentData().Id, GetProductDeploymentData().Name, productVersion);
                var autodeskAppInfo = new AutodeskAppInfo(GetProductCode(), GetProductVersionString(), GetProductBuild(), GetProductLocale());
                TelbezoUserInfo userInfo;
                // Any failure to get the signed-in user, such as no sign-in, is swallowed and
                // analytics proceeds with null user info.
                try
                {
                    var authentication = new AddInAuthentication(@"https://account.example", AuthenticationEnvironment.Production);
                    var user = authentication.GetSignedInUser();
                    var telbezoOrgInfo = new TelbezoOrganizationInfo(user.OrganizationId, user.OrganizationName);
                    userInfo = new TelbezoUserInfo(user.Id, user.Email, user.DisplayName, telbezoOrgInfo);
                }
                catch
                {
                    userInfo = null;
                }

                _appAnalyticsClient = new AppAnalyticsClient("ANALYTICS_APP_ID", telbezoAppInfo, telbezoProductInfo, autodeskAppInfo, userInfo);
                // A session is started as soon as the client is created.
                _appAnalyticsClient.StartSession();
            }
            return _appAnalyticsClient;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartAnalyticsSession()
        {
            // When no client exists yet, `GetAnalyticsClient` creates it and starts a session, and
            // this line then calls `StartSession` on it again.
            GetAnalyticsClient()?.StartSession();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndAnalyticsSession()
        {
            // Also creates the client, and so starts a session, if none exists yet, before ending
            // the session.
            GetAnalyticsClient()?.EndSession();
        }
    }
}
