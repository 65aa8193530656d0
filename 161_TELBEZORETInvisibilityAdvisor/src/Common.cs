using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// The add-in's shared state and services, written from its callers: the Revit session the command
    /// and the application hand over, the product data, the licence check through
    /// TELBEZO.Licensing.Client, the settings folders and the error dialog.
    /// </summary>
    internal static class Common
    {
        internal const string ProductName = "TELBEZO RET InvisibilityAdvisor";
        private const string ProductBaseName = "TELBEZO.RET.InvisibilityAdvisor";
        private const string SuiteName = "TELBEZO RET Suite";

        private static ExternalCommandData _commandData;
        private static UIApplication _uiApplication;
        private static ProductDeploymentData _productData;
        private static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL _suiteSettings;

        internal static string RevitVersionNumber { get; private set; }
        internal static string RevitVersionName { get; private set; }
        internal static string RevitBuild { get; private set; }
        internal static string RevitLanguage { get; private set; }
        internal static string User { get; private set; }

        /// <summary>The folder Revit runs from: the one that holds its API.</summary>
        internal static string RevitInstallationLocation => Path.GetDirectoryName(typeof(Document).Assembly.Location);

        /// <summary>
        /// True when the external application was started: the main form then runs modeless and
        /// reaches the API through the external event made for it; otherwise it runs modal.
        /// </summary>
        internal static bool AddInCommandForExternalEventExecution => App.This != null;

        /// <summary>The analytics application id is the product's tool id.</summary>
        internal static Guid? TELBEZOAppId => GetToolData()?.Id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetExternalCommandData(ExternalCommandData commandData)
        {
            _commandData = commandData;
            _uiApplication = commandData.Application;
        }

        /// <summary>The Revit version as the application sees it at start, set as the command sets it.</summary>
        internal static void SetApplicationProperties(UIControlledApplication application)
        {
            Autodesk.Revit.ApplicationServices.ControlledApplication revit = application.ControlledApplication;
            SetApplicationVersionBuild(revit.VersionBuild);
            SetApplicationVersionNumber(revit.VersionNumber);
            SetApplicationLanguage(revit.Language.ToString());
            SetApplicationVersionName(revit.SubVersionNumber);
        }

        internal static void SetApplicationProperties(UIApplication application) { _uiApplication = application; }

        internal static void SetApplicationVersionBuild(string build) { RevitBuild = build; }

        internal static void SetApplicationVersionNumber(string number) { RevitVersionNumber = number; }

        internal static void SetApplicationLanguage(string language) { RevitLanguage = language; }

        internal static void SetApplicationVersionName(string name) { RevitVersionName = name; }

        internal static void SetUser() { User = Environment.UserName; }

        internal static UIApplication GetUIApplication() => _commandData?.Application ?? _uiApplication;

        /// <summary>
        /// The active document, or null when none is open (told to the user when asked to).
        /// </summary>
        internal static UIDocument GetUIDocument(bool showMessage)
        {
            UIDocument uiDocument = GetUIApplication()?.ActiveUIDocument;
            if (uiDocument == null && showMessage)
            {
                TaskDialog.Show(ProductName, "There is no active Revit document, please open a project or family document.");
            }
            return uiDocument;
        }

        /// <summary>
        /// Accessor of the hidden texts the helpers read by id: a stand-in text made from the id alone.
        /// </summary>
        internal static string GetText(int id) => id.ToString();

        /// <summary>
        /// Accessor of the hidden texts the helpers read by id: a stand-in text made from the id alone.
        /// </summary>
        internal static string Translate(int id) => id.ToString();

        /// <summary>The product data beside the add-in, read once.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ProductDeploymentData GetTelbezoProduct()
        {
            if (_productData == null)
            {
                _productData = ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER", AssemblyFolder());
            }
            return _productData;
        }

        /// <summary>This add-in's tool in the product data: the one whose command is this assembly's.</summary>
        private static ToolData GetToolData()
        {
            string assemblyFile = Path.GetFileName(Assembly.GetExecutingAssembly().Location);
            return GetTelbezoProduct().Tools?.FirstOrDefault(t => t.Commands != null && t.Commands.Any(c => string.Equals(c.AssemblyName, assemblyFile, StringComparison.OrdinalIgnoreCase)));
        }

        internal static string GetAppDescription() => GetTelbezoProduct().GetDescription(GetToolData().Id);

        internal static bool IsSubscriptionProgramme() => (GetTelbezoProduct().SupportedLicensingTypes & TELBEZO.Products.Enumerations.LicensingType.Cloud) != 0;

        /// <summary>The suite's settings: what the current user may do (buy, download, change licensing).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL GetClientEnvironmentManager()
        {
            if (_suiteSettings == null)
            {
                _suiteSettings = new TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL(SuiteName, AssemblyFolder());
            }
            return _suiteSettings;
        }

        /// <summary>
        /// Asks the licence library for this product's licence. On return isLicensed is true only when
        /// a licence of some type was granted; otherwise the manager is disposed and null. Failures are
        /// shown and leave isLicensed false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ValidateProductLicensing(ref LicenseManager licenseManager, ref bool isLicensed, IWin32Window owner)
        {
            isLicensed = false;
            try
            {
                var suite = GetClientEnvironmentManager();
                LicenseManagerParams licenseManagerParams = new LicenseManagerParams(
                    GetToolData().Id,
                    AssemblyFolder(),
                    TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production,
                    TELBEZO.Client.Shared.TelbezoEnvironment.Production,
                    RevitVersionNumber,
                    RevitBuild,
                    RevitLanguage,
                    Assembly.GetExecutingAssembly(),
                    owner,
                    suite.CurrentUserIsAllowedToChangeLicenseSettings(),
                    suite.CurrentUserIsAllowedToBorrowAFloatingLicense(),
                    suite.CurrentUserIsAllowedToBuyNow());
                licenseManager = new LicenseManager(ProductName, licenseManagerParams, false);
                LicenseType licenseType = licenseManager.GetProductLicense();
                if (licenseType == LicenseType.None || licenseType == LicenseType.Unknown)
                {
                    licenseManager.Dispose();
                    licenseManager = null;
                }
                else
                {
                    isLicensed = true;
                }
            }
            catch (Exception ex)
            {
                ShowError(ex, "Error validating the product licensing.", owner);
            }
        }

        /// <summary>A licence granted earlier may have been lost since (a floating licence, say).</summary>
        internal static bool SoftwareLicensingOrSubscriptionIsValid(LicenseManager licenseManager)
        {
            return licenseManager != null && licenseManager.IsLicenseStillValid(true).IsStillValid;
        }

        /// <summary>
        /// Closes the results windows, the other forms that act on the document through external events.
        /// </summary>
        internal static void CloseRevitExternalEventReceivers()
        {
            foreach (ResultsForm form in Application.OpenForms.OfType<ResultsForm>().ToList())
            {
                form.Close();
            }
        }

        internal static string GetUserGuideUrlPath()
        {
            try
            {
                return GetTelbezoProduct().GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }

        internal static void ShowSupportDialog(TELBEZOSupportType supportType, IWin32Window owner)
        {
            try
            {
                TELBEZOSupport.ContactSupport(supportType, RevitVersionName, ProductName, Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                ShowError(ex, "Error contacting support.", owner);
            }
        }

        /// <summary>Whether the element shows in the view: it is among the elements the view draws.</summary>
        internal static bool IsElementVisibleInView(Autodesk.Revit.DB.View view, Element element)
        {
            return new FilteredElementCollector(view.Document, view.Id).ToElementIds().Contains(element.Id);
        }

        /// <summary>
        /// Shows an error in Revit's dialog: what was being done, the error and its details.
        /// </summary>
        internal static void ShowError(Exception ex, string message, IWin32Window owner = null)
        {
            TaskDialog dialog = new TaskDialog(ProductName)
            {
                MainInstruction = message,
                MainContent = ex.Message,
                ExpandedContent = ex.ToString(),
                MainIcon = TaskDialogIcon.TaskDialogIconError,
                CommonButtons = TaskDialogCommonButtons.Ok
            };
            dialog.Show();
        }

        internal static string BrandProduct() => ProductBaseName;

        /// <summary>The help site the help data's topics are on: the user guide's host.</summary>
        internal static string BrandHelpPath()
        {
            return Uri.TryCreate(GetUserGuideUrlPath(), UriKind.Absolute, out Uri guide) ? guide.Host + guide.AbsolutePath.TrimEnd('/') : string.Empty;
        }

        /// <summary>The help data file beside the add-in.</summary>
        internal static string GetHelpFile() => Path.Combine(AssemblyFolder(), "HelpData.xml");

        /// <summary>The settings shared by every user of the machine.</summary>
        internal static string CommonSettingsFolder() => CreatedFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO", ProductBaseName));

        /// <summary>The current user's settings.</summary>
        internal static string GetSettingsFolderPath() => CreatedFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO", ProductBaseName));

        internal static string GetSettingsFilename() => ProductBaseName;

        private static string AssemblyFolder() => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        private static string CreatedFolder(string folder)
        {
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
