/*
 * Holds process-wide state for a Revit add-in, plus the helper types built around it. Entry-point
 * code stores the controlled application, the UI application and the per-command
 * ExternalCommandData through Common's setters. Later code reads them back to find the active
 * document, to check the command context, and to show exceptions in a dialog built from the stored
 * caption, title and version. RevitWindowHandle turns Revit's main window into a WinForms dialog
 * owner. UserSettings is a lazily loaded singleton kept as XML in a per-user file whose name comes
 * from the product title.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using Autodesk.Revit.UI;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.TELBEZOSupport
{
    internal static class Common
    {
        internal static bool IsTraceEnabled;

        internal static string AppName;

        internal static string ProductTitle;

        internal static string HelpText;

        internal static string FooterText;

        /// <summary>
        /// ValidateDocumentContext reads this flag and RequireFamilyDocument. With the
        /// static-constructor defaults (true and false), a family document is rejected and a
        /// project document passes both checks.
        /// </summary>
        internal static bool ForbidFamilyDocuments;

        internal static bool RequireFamilyDocument;

        /// <summary>
        /// Null until SetControlledApplication is called; nothing in this class sets it on its own.
        /// </summary>
        private static UIControlledApplication revitApplication;

        private static UIApplication uiApplication;

        /// <summary>
        /// Per-command context that GetActiveDocument and ValidateDocumentContext walk down to
        /// reach the active document. SetCommandData must run before either of them, or they fail
        /// or return null.
        /// </summary>
        private static ExternalCommandData theExternalCommandData;

        /// <summary>
        /// ValidateDocumentContext requires this to equal the same text that GetProductTitle
        /// returns. SetDialogCaption must be given that value before validation runs.
        /// </summary>
        private static string dialogCaption;

        private static string applicationName;

        private static string applicationTitle;

        private static string applicationVersion;

        /// <summary>
        /// Filled lazily by GetSuiteSettings. Because the field is internal, other code can also
        /// assign it directly, and GetSuiteSettings then returns that object unchanged.
        /// </summary>
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL SuiteSettings;

        /// <summary>
        /// Runs once, before Common is first used, and sets the flag and text defaults. The
        /// caption, name, title and version fields are not set here, so they stay null until their
        /// setters run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Common()
        {
            IsTraceEnabled = false;
            AppName = "https://support.example/autodesk-revit-rac-rme-rsn-support";
            ProductTitle = "TELBEZOSup";
            HelpText = "<help text>";
            FooterText = "<footer text>";
            ForbidFamilyDocuments = true;
            RequireFamilyDocument = false;
        }

        /// <summary>
        /// Returns a constant that GetSettingsFileName uses to name the user settings file and that
        /// ShowException passes to the dialog. Changing it moves where user settings are read and
        /// written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductTitle()
        {
            return "TELBEZOSup";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UIControlledApplication GetControlledApplication()
        {
            return revitApplication;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlledApplication(UIControlledApplication value)
        {
            revitApplication = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UIApplication GetUiApplication()
        {
            return uiApplication;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUiApplication(UIApplication value)
        {
            uiApplication = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ExternalCommandData GetCommandData()
        {
            return theExternalCommandData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandData(ExternalCommandData value)
        {
            theExternalCommandData = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDialogCaption()
        {
            return dialogCaption;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogCaption(string value)
        {
            dialogCaption = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetApplicationName()
        {
            return applicationName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetApplicationName(string value)
        {
            applicationName = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetApplicationTitle()
        {
            return applicationTitle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetApplicationTitle(string value)
        {
            applicationTitle = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetApplicationVersion()
        {
            return applicationVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetApplicationVersion(string value)
        {
            applicationVersion = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL GetSuiteSettings()
        {
            // Creates the DAL only on first use. Its folder argument is the directory holding the
            // executing assembly, so it points next to the add-in's own DLL.
            if (SuiteSettings == null)
            {
                SuiteSettings = new TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL("<product name>", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
            return SuiteSettings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetHelpUrl()
        {
            return "TELBEZOSup";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetHelpText()
        {
            return "Support";
        }

        /// <summary>
        /// Returns true unconditionally, so a caller that checks this never rejects the running
        /// Revit version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsRevitSupported()
        {
            return true;
        }

        /// <summary>
        /// Checks the command context in a fixed order and throws a plain Exception at the first
        /// failure. The null checks come before each deeper dereference. For example, with the
        /// defaults, a family document gets through the three null checks and then throws at the
        /// family check, before the caption is looked at.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ValidateDocumentContext()
        {
            if (GetCommandData() == null)
            {
                throw new Exception("00050759-c0b2-4bec-ac33-27d51c229291");
            }
            if (GetCommandData().Application == null)
            {
                throw new Exception("54f2fe7a-4e79-4375-a7d2-e5047f545d66");
            }
            if (GetCommandData().Application.ActiveUIDocument == null)
            {
                throw new Exception("80b9a310-28f3-416c-bf5c-dfc11f9df5b8");
            }
            if (GetCommandData().Application.ActiveUIDocument.Document.IsFamilyDocument && ForbidFamilyDocuments)
            {
                throw new Exception("b4ed8730-eed6-4eb3-88d9-fefb99852158");
            }
            // Only matters when RequireFamilyDocument is set to true; with the default of false, a
            // project document passes this check.
            if (!GetCommandData().Application.ActiveUIDocument.Document.IsFamilyDocument && RequireFamilyDocument)
            {
                throw new Exception("1b42444d-c562-4be5-8718-6456b6ec1ee3");
            }
            // Checked last, so a wrong caption is only reported once the document checks have
            // passed.
            if (GetDialogCaption() != "TELBEZOSup")
            {
                throw new Exception("a04c84cf-5c9c-4363-9c0d-6b962fc78632");
            }
        }

        /// <summary>
        /// Unlike ValidateDocumentContext, this never throws on a missing context. It tests every
        /// link from command data down to Document and returns null if any link is missing. Callers
        /// must handle a null result.
        /// </summary>
        internal static Autodesk.Revit.DB.Document GetActiveDocument(bool showTaskDialogMessage)
        {
            Autodesk.Revit.DB.Document document = null;
            if (GetCommandData() != null && GetCommandData().Application != null && GetCommandData().Application.ActiveUIDocument != null && GetCommandData().Application.ActiveUIDocument.Document != null)
            {
                document = GetCommandData().Application.ActiveUIDocument.Document;
            }
            // The task dialog is shown only when no document was found and the caller asked for
            // it; it has a single OK button.
            if (document == null && showTaskDialogMessage)
            {
                TaskDialog.Show("9cb5f659-ee7d-4cb3-8e89-69b8eacff830", "b318fd3e-498d-490d-9418-9dce58c1bcf1", TaskDialogCommonButtons.Ok);
            }
            return document;
        }

        /// <summary>
        /// Shows an exception in the shared exception dialog, owned by owner3 (for example a
        /// RevitWindowHandle). The dialog is passed the product title, this assembly and the stored
        /// caption, title and version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowException(Exception glErrMessage, string GlobalError1, IWin32Window owner3)
        {
            Exception ex = null;
            // Null, empty or whitespace-only context text (for example "  ", which trims to empty)
            // means the original exception is shown as it is.
            if (string.IsNullOrEmpty(GlobalError1) || string.IsNullOrEmpty(GlobalError1.Trim()))
            {
                ex = glErrMessage;
            }
            else
            {
                // Otherwise the original is kept as InnerException of a new exception built from a
                // format string, the context text and the original message.
                ex = new Exception(string.Format("b0fcb7fa-f0b1-430a-9cfd-88a6d92245bc", GlobalError1, glErrMessage.Message), glErrMessage);
            }
            ExceptionDialog.ShowDialog(ex, GetProductTitle(), Assembly.GetExecutingAssembly(), GetDialogCaption(), GetApplicationTitle(), GetApplicationVersion(), owner3);
        }
    }
    /// <summary>
    /// Lets Revit's main window serve as the owner of WinForms dialogs.
    /// </summary>
    internal class RevitWindowHandle : IWin32Window
    {
        private readonly IntPtr windowHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RevitWindowHandle(UIApplication uiApp)
        {
            // Rejecting null here means the handle is never read from a missing application.
            if (uiApp == null)
            {
                throw new ArgumentNullException("d3d39a0d-56d0-44f3-9f70-f979c47b6f3f");
            }
            // The handle is read once, at construction, and Handle returns that stored value.
            windowHandle = uiApp.MainWindowHandle;
        }

        public IntPtr Handle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return windowHandle;
            }
        }
    }
    /// <summary>
    /// Public parameterless constructor with four string properties. The constructor sets each one
    /// to string.Empty, so they read as null only if a caller sets them to null.
    /// </summary>
    public class SupportQueryParameters
    {
        private string productName;

        private string autodeskVersion;

        private string productVersion;

        private string type;

        public string ProductName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return productName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                productName = value;
            }
        }

        public string AutodeskVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return autodeskVersion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                autodeskVersion = value;
            }
        }

        public string ProductVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return productVersion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                productVersion = value;
            }
        }

        public string Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return type;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                type = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SupportQueryParameters()
        {
            productName = string.Empty;
            autodeskVersion = string.Empty;
            productVersion = string.Empty;
            type = string.Empty;
        }
    }
    /// <summary>
    /// XmlSerializer saves the four public read/write properties. It needs the public parameterless
    /// constructor, which it also calls while loading, so elements missing from the file keep the
    /// constructor defaults.
    /// </summary>
    [Serializable]
    public class UserSettings
    {
        /// <summary>
        /// Null until the first GetInstance call triggers Load.
        /// </summary>
        private static UserSettings instance;

        private int version;

        private bool rememberLastWindowSizeAndPosition;

        private Point mainFormWindowPosition;

        private Size mainFormWindowSize;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSettings()
        {
            // Defaults: version 1, remembering size and position turned on, and a zero position
            // and size.
            version = 1;
            rememberLastWindowSizeAndPosition = true;
            mainFormWindowPosition = new Point(0, 0);
            mainFormWindowSize = new Size(0, 0);
        }

        /// <summary>
        /// Loads only on first use; after that, every call returns the same object until the
        /// process ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UserSettings GetInstance()
        {
            if (instance == null)
            {
                Load();
            }
            return instance;
        }

        /// <summary>
        /// Serializes this object, which need not be the singleton, replacing any existing file of
        /// that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Save()
        {
            string fileName = GetSettingsFileName();
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
            TextWriter writer = new StreamWriter(fileName);
            serializer.Serialize(writer, this);
            writer.Close();
        }

        /// <summary>
        /// Load has three paths. A readable file becomes the instance. An unreadable file gives
        /// defaults without rewriting it, so the file stays until the next Save. No file gives
        /// defaults that are saved at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Load()
        {
            string text = GetSettingsFileName();
            if (File.Exists(text))
            {
                try
                {
                    XmlSerializer xserializer = new XmlSerializer(typeof(UserSettings));
                    using (TextReader textReader = new StreamReader(text))
                    {
                        instance = (UserSettings)xserializer.Deserialize(textReader);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure to read or parse the file is swallowed, and defaults are used
                    // instead.
                    _ = ex.Message;
                    instance = new UserSettings();
                }
            }
            else
            {
                instance = new UserSettings();
                // Saving right away means the file exists the next time settings are loaded.
                instance.Save();
            }
            // A file that stores Version as 0 is raised to 1 and rewritten. A file with no Version
            // element already loads as 1 from the constructor.
            if (instance.Version == 0)
            {
                instance.Version = 1;
                instance.Save();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetSettingsFileName()
        {
            // The per-user path comes from the suite DAL's static helper, keyed on the product
            // title.
            return TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL.GetUserSettingsFileName(Common.GetProductTitle());
        }

        public int Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return version;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                version = value;
            }
        }

        public bool RememberLastWindowSizeAndPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return rememberLastWindowSizeAndPosition;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                rememberLastWindowSizeAndPosition = value;
            }
        }

        /// <summary>
        /// Point and Size are written through their X/Y and Width/Height properties. The zero
        /// defaults mean no window position has been recorded yet.
        /// </summary>
        public Point MainFormWindowPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mainFormWindowPosition;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mainFormWindowPosition = value;
            }
        }

        public Size MainFormWindowSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mainFormWindowSize;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mainFormWindowSize = value;
            }
        }
    }
}
