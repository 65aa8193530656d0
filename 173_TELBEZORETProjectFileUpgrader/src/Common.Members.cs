using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    /// <summary>
    /// Members of Common that the add-in's other files call under names Common.cs doesn't hold; written
    /// from those callers. Most are Common.cs's own members under the name their callers use.
    /// </summary>
    internal static partial class Common
    {
        #region Revit session (set by Command)

        /// <summary>The command's data, as the licence and file helpers read it (_CommandData).</summary>
        internal static ExternalCommandData ExternalCommandDataHack
        {
            get { return _CommandData; }
            set { _CommandData = value; }
        }

        // The version data the command stores are what the licence manager, the error dialog and the
        // support request read as the Autodesk version number, build and language (and version).
        internal static string RevitVersionNumber
        {
            get { return _AddInVariante_; }
            set { _AddInVariante_ = value; }
        }

        internal static string RevitBuildVersion
        {
            get { return _ActiveUserName_; }
            set { _ActiveUserName_ = value; }
        }

        internal static string RevitSubVersionNumber
        {
            get { return _ProductCode_; }
            set { _ProductCode_ = value; }
        }

        internal static string CurrentRevitLanguage
        {
            get { return _ActiveUserEmail_; }
            set { _ActiveUserEmail_ = value; }
        }

        /// <summary>The running Revit's version number (e.g. "2020"), the version files are upgraded to.</summary>
        internal static string GetLoadedRevitVersionName() => RevitVersionNumber;

        /// <summary>The running Revit's version (e.g. "2020.1"), handed to the file opener as its key.</summary>
        internal static string GetLoadedRevitVersion() => RevitSubVersionNumber;

        /// <summary>The running Revit's build, handed to the file reader as its key.</summary>
        internal static string RevitVersion => RevitBuildVersion;

        /// <summary>Type catalogs are written for the running Revit's version.</summary>
        internal static int MaxKnownVersion => int.Parse(GetLoadedRevitVersionName());

        internal static ExternalCommandData GetFamilyTypeCatalogApp() => _CommandData;

        internal static Document GetCurrentDocument(bool doShowErrorIfNull) => AssignCurrentDocument(doShowErrorIfNull);

        internal static Document UseTypeNameSuffixesForFamilyValidation(bool showDialogWhenDocumentIsNull) => AssignCurrentDocument(showDialogWhenDocumentIsNull);

        /// <summary>
        /// Modeless (the form posts its work through the external event of the add-in's application) when the
        /// add-in's application was started; modal inside the command otherwise.
        /// </summary>
        internal static bool DisplayAsDockablePane => App.ThisApplication != null;

        internal static bool IsModeless => DisplayAsDockablePane;

        /// <summary>The suite settings are read again by the next command that needs them.</summary>
        internal static void UnloadTELBEZOSettings()
        {
            _SuiteSettingsDAL = null;
        }

        #endregion

        #region Licence, trial and product data

        internal static TELBEZO.Licensing.Client.LicenseType CurrentLicenseType => _LicenseType;

        internal static TELBEZO.Util.EncryptionTools.Encryption GetEncryptor() => GetEncryption();

        /// <summary>The suite settings: what the current user may do (download, buy now).</summary>
        internal static SuiteSettingsDAL.SuiteSettingsDAL ClientModule => GetSuiteSettingsDAL();

        /// <summary>The product data: the download and buy-now addresses.</summary>
        internal static TELBEZO.Products.Data.ProductDeploymentData AccountsClient => GetProductDeploymentData();

        internal static string GetIntegratedSuiteName() => GetProductDeploymentData().Name;

        internal static string DisplayName => GetProductName();

        internal static string DisplayVersion => GetVersion();

        internal static string ActivityName => GetProductName();

        internal static string BussinessName => "DEV-TEST-COMPANY";

        internal static string Copyright => "Copyright © " + BussinessName;

        internal static string LicenseText => CurrentLicenseType.ToString();

        internal static string TagLine => GetIntegratedSuiteName();

        internal static string GetUserGuidePath() => GetDebugLogLocation();

        internal static string GetLogFileNamePrefix() => GetProductCode();

        /// <summary>The type catalog library's key (the last of Common's library keys that nothing else reads).</summary>
        internal static string IgnoreTypeCatalogInterrupts => GetDialogLocaleIdentifier();

        #endregion

        #region Files, settings and logs

        internal static string GetApplicationName() => _assemblyName;

        internal static string GetSettingsFolder() => GetUserApplicationDataFolderPath();

        internal static string GetApplicationDataFolderPath() => GetCommonApplicationDataFolderPath();

        internal static Revit.FileOpener.FileOpenerFunctions GetFamilyUpgradeApp() => GetFileOpenerFunctions();

        internal static Revit.ProjectUtils.ProjectDocumentFunctions GetModelToolsInstance(Document doc) => GetProjectFunctions(doc);

        internal static Revit.FamilyUtils.FamilyFunctions GetHandleTransmissionDataEventsSupportedVersion(Document doc) => GetFamilyFunctions(doc);

        /// <summary>Separates the files of a run in its log.</summary>
        internal static readonly string LINE = new string('-', 80);

        /// <summary>Separates two runs in a log.</summary>
        internal static readonly string BlankStringMessage = string.Empty;

        #endregion

        #region Errors and support

        internal static void ShowError(Exception ex, string personalMessage = null, IWin32Window parent = null) => ShowException(ex, personalMessage, parent);

        internal static void ShowErrorMessageBox(Exception ex, string personalMessage, IWin32Window parent) => ShowException(ex, personalMessage, parent);

        internal static void DoTELBEZOSupport(TELBEZO.Util.CommonDialogs.TELBEZOSupportType tSupport, IWin32Window parent) => ContactTELBEZOSupport(tSupport, parent);

        #endregion
    }
}
