/*
 * Shared static state and helpers for the Revit add-in: Revit version and host details, settings
 * loaded from PALClientSettings, and a file-based queue. The queue folder comes lazily from
 * QueuePath, and every queue write depends on it. Log objects are serialized to JSON files there,
 * named with a UTC timestamp and the document GUID. A separate Poster executable is started when
 * the current user has none running. A per-Revit-version session GUID file lets concurrent
 * instances share one session ID, and a file left over at a first start is reported through
 * SessionLog.WriteUpdate before it is replaced.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using System.Reflection;
using System.Windows.Forms;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using TELBEZO.PAL.Models;
using System.Diagnostics;
using System.Management;
using System.Text.RegularExpressions;
using System.Linq;
using System.Threading.Tasks;
using TELBEZO.PAL.Utils;
using TELBEZO.Util.WPF;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.ProjectActivityLogger {
    /// <summary>
    /// Every member is static, so all callers in the Revit process share the same settings, session
    /// GUID, date stamps and guid-file path.
    /// </summary>
    internal static class Common {

        /// <summary>
        /// Added to queue file names of non-workshared documents, except names starting with
        /// "LogSessionDTO".
        /// </summary>
        internal const string NON_WORKSHARED_SUFFIX = "_nw";
        /// <summary>
        /// Joined to a path by plain string concatenation, so "C:\Q" becomes "C:\Q\Cloud"; a path
        /// ending in a separator would give a doubled backslash.
        /// </summary>
        internal const string CLOUD_QUEUE_FOLDER = "\\Cloud";
        /// <summary>
        /// Combined with the Revit version and ".txt", for example "sessionguid2025.txt" in the
        /// queue folder.
        /// </summary>
        internal const string SESSION_GUID_FILE = "sessionguid";
        internal const string COMPANY_SETTINGS_FILE = "CompanySettings.json";
        internal const int MINIMUM_BIM_DATA_SUITE_SERVER_VERSION_REQUIRED = 1;
        /// <summary>
        /// Both executable paths are relative to the folder that holds this add-in's assembly.
        /// </summary>
        internal const string POSTER_EXE = "Poster\\TELBEZO.PAL.Poster.exe";
        internal const string MONITOR_EXE = "Poster\\TELBEZO.PAL.CrashMonitor.exe";

        public static string GetLoggingFunctionAuthorizationKey() {
            return "<LOGGING_FUNCTION_AUTHORIZATION_KEY>";
        }

        /// <summary>
        /// Blank means "settings not loaded yet"; the QueuePath getter uses that test to trigger
        /// ReadSettingsFile.
        /// </summary>
        internal static string m_QueuePath = string.Empty;
        /// <summary>
        /// Set by Poster_WriteGuidFile immediately before Poster_WriteGuidFileHelper reads it; the
        /// helper has no other source for the path.
        /// </summary>
        internal static string m_QueueGuidFile = string.Empty;
        internal static string m_SettingsPath = string.Empty;
        internal static int GetCompanyID() {
            return 0;
        }

        internal static bool IsMainWindowModeless = true;
        internal static string ApplicationFormTitle = "Project Activity Logger Administration";
        internal static string ApplicationNameSpace = "TELBEZO.RET.ProjectActivityLogger";
        internal static string RibbonButtonID = "Project Activity Logger";
        internal static string ApplicationDescription = "This addin runs in the background collecting and writing information about your model to the TELBEZORevitActivity database.";

        internal static string START_REVIT_TRANSACTION_ERROR_MESSAGE = "Error starting a new transaction with Revit. Make sure all Revit commands have been completed (Revit is in Modify mode), the current document is not read-only and you have enough permissions for making changes.";

        internal static string ApplicationVersion = "23.0.0";
        internal static string ApplicationExternApp = "TELBEZO.RET.ProjectActivityLogger.App";

        internal static bool ProjectDocumentRequired = true;
        internal static bool FamilyDocumentRequired = false;

        /// <summary>
        /// Builds a fresh PALClientSettings and loads it, then copies the resolved queue folder,
        /// the lowercased post mode, the host name, the service version and the company ID into
        /// this class's static members.
        /// </summary>
        internal static void ReadSettingsFile() {
            PALClientSettings clientSettings = new PALClientSettings();
            clientSettings.LoadAppSettings();

            m_QueuePath= clientSettings.GetActualFolder(clientSettings.QueuePath);
            PostMode = clientSettings.PostMode.ToLower();
            HostName = clientSettings.HostName;
            ServiceVersion = clientSettings.LocalServiceVer;
            BehindFirewallCompanyId=clientSettings.BehindFirewallCompanyId;
        }



        internal static string GetApplicationDisplayName() {
            return "Project Activity Logger";
        }

        internal static string GetApplicationPageDisplayName() {
            return "HIVE Project Analytics";
        }

        internal static string GetApplicationButtonLabel() {
            return "Project" + Environment.NewLine + "Analytics";
        }



        /// <summary>
        /// Loads settings on first use. If the settings give a blank queue path, the check stays
        /// true, so the settings file is read again on every access.
        /// </summary>
        internal static string QueuePath {
            get {
                if (string.IsNullOrWhiteSpace(m_QueuePath)) {
                    Common.ReadSettingsFile();

                }
                return m_QueuePath;
            }
        }

        internal static string PostMode {
            get; set;
        }

        internal static string HostName {
            get; set;
        }

        internal static string BehindFirewallCompanyId {
            get; set;
        }

        internal static string ServiceVersion {
            get; set;
        }

        /// <summary>
        /// Wraps m_IsAudit with no extra logic; the field is internal too, so it can also be set
        /// directly.
        /// </summary>
        internal static bool IsAudit {
            get {
                return m_IsAudit;
            }
            set {
                m_IsAudit = value;
            }
        }

        internal static bool m_IsAudit = false;

        internal static ExternalCommandData ExternalCommandData {
            get; set;
        }

        internal static UIApplication UIApplication;

        internal static UIControlledApplication UIControlledApplication;

        internal static string RevitVersionNumber {
            get; set;
        }

        internal static string RevitSubVersionNumber {
            get; set;
        }

        internal static string RevitVersionBuild {
            get; set;
        }

        internal static string RevitLanguage {
            get; set;
        }

        internal static string GetRevitVersionAndBuild() {
            return RevitVersionNumber + " - " + RevitVersionBuild + " - " + RevitLanguage;
        }



        /// <summary>
        /// Set by SessionFile_Create; it stays Guid.Empty until that runs or if its writes fail.
        /// </summary>
        internal static Guid SessionGuid {
            get; set;
        }
        /// <summary>
        /// Uses integer division, so the result is truncated: 5,242,880 bytes gives 5, and
        /// 1,048,575 gives 0. Zero or negative input also returns 0.
        /// </summary>
        public static int ConvertFileSizeToMB(int inBytes) {
            if (inBytes > 0)
                return inBytes / 1024 / 1024;
            else return 0;

        }

        internal static string GetLicensingAuthorizationKey() {
            return("<LICENSING_AUTHORIZATION_KEY>");
        }

        internal static string GetTaskDialogFunctionsAuthorizationKey() {
            return "<TASK_DIALOG_FUNCTIONS_AUTHORIZATION_KEY>";
        }

        /// <summary>
        /// Wraps Guid.TryParse, so null, empty or malformed text returns false rather than
        /// throwing.
        /// </summary>
        internal static bool IsValidGuid(string stringGuid) {
            Guid guid;
            var success = Guid.TryParse(stringGuid, out guid);
            if (success)
                return true;
            return false;
        }

        /// <summary>
        /// Counts Revit processes whose main window title contains ver as a substring. A process
        /// with no main window has an empty title and is skipped, unless ver is empty, in which
        /// case Contains("") is true and every Revit process is counted.
        /// </summary>
        internal static int RevitProcessCount(string ver) {
            var processes = Process.GetProcessesByName("Revit");
            var count = 0;
            for (int i = 0; i < processes.Length; ++i) {
                var process = processes[i];
                var windowTitle = process.MainWindowTitle;
                if (process.MainWindowTitle.Contains(ver))
                    ++count;
            }

            return count;
        }

        /// <summary>
        /// Runs the checks in order and throws on the first one that fails. The null checks must
        /// come first because each later check dereferences the objects tested earlier.
        /// ExternalCommandData therefore has to be assigned before this is called.
        /// </summary>
        internal static void ValidateEnvironment() {
            if (ExternalCommandData == null)
                throw new Exception("ExternalCommandData object has not been set.");

            if (ExternalCommandData.Application == null)
                throw new Exception("The ExternalCommandData object has no Application object.");

            if (ExternalCommandData.Application.ActiveUIDocument == null)
                throw new Exception("There are no active Revit documents open.  An open document is required to continue.");

            if (ExternalCommandData.Application.ActiveUIDocument.Document.IsFamilyDocument && ProjectDocumentRequired)
                throw new Exception("The currently open document is a family file.  This addin only works with project documents.");

            if (!ExternalCommandData.Application.ActiveUIDocument.Document.IsFamilyDocument && FamilyDocumentRequired)
                throw new Exception("The currently open document is a project file.  This addin only works with family documents.");

            // This is an exact string comparison, so RevitVersionNumber must have been set to
            // exactly "2025".
            if (RevitVersionNumber != "2025") {
                throw new Exception("This add-in will only run in Revit 2025.");
            }
        }

        /// <summary>
        /// Returns null when any link from ExternalCommandData down to the active Document is
        /// missing. The dialog appears only when the flag is true, so with false a caller must
        /// handle null itself.
        /// </summary>
        internal static Document GetActiveDocument(bool showWinFormsMessageIfNoActiveDocumentFound) {
            Document doc = null;

            if (ExternalCommandData != null && ExternalCommandData.Application != null && ExternalCommandData.Application.ActiveUIDocument != null && ExternalCommandData.Application.ActiveUIDocument.Document != null)
                doc = ExternalCommandData.Application.ActiveUIDocument.Document;

            if (doc == null && showWinFormsMessageIfNoActiveDocumentFound == true) {
                Autodesk.Revit.UI.TaskDialog.Show("No Active Document", "There is no currently active document.", TaskDialogCommonButtons.Ok);
            }

            return doc;
        }



        internal static void ShowInfoMessage(string msg) {
            System.Windows.MessageBox.Show(msg, "Info", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// If actionBeingTaken is non-blank, ex is wrapped so that the message reads, for example,
        /// "An error occurred when saving the log -- Access denied", with the original kept as
        /// InnerException. A null, empty or whitespace action passes ex through unchanged.
        /// </summary>
        internal static void ShowException(Exception ex, string actionBeingTaken, System.Windows.Forms.IWin32Window parentWindow) {
            Exception exceptionToUse = null;
            if (string.IsNullOrEmpty(actionBeingTaken) || string.IsNullOrEmpty(actionBeingTaken.Trim()))
                exceptionToUse = ex;
            else
                exceptionToUse = new Exception(string.Format("An error occurred when {0} -- {1}", actionBeingTaken, ex.Message), ex);

            TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(exceptionToUse,
                                                              GetApplicationDisplayName(),
                                                              System.Reflection.Assembly.GetExecutingAssembly(),
                                                              RevitVersionNumber,
                                                              RevitVersionBuild,
                                                              RevitLanguage,
                                                              parentWindow);

        }

        /// <summary>
        /// Same wrapping rule as the WinForms overload, with an explicit null owner; the cast
        /// selects the IWin32Window overload of ShowDialog.
        /// </summary>
        internal static void ShowException(Exception ex, string actionBeingTaken) {
            Exception exceptionToUse = null;
            if (string.IsNullOrEmpty(actionBeingTaken) || string.IsNullOrEmpty(actionBeingTaken.Trim()))
                exceptionToUse = ex;
            else
                exceptionToUse = new Exception(string.Format("An error occurred when {0} -- {1}", actionBeingTaken, ex.Message), ex);

            TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(exceptionToUse,
                                                              GetApplicationDisplayName(),
                                                              System.Reflection.Assembly.GetExecutingAssembly(),
                                                              RevitVersionNumber,
                                                              RevitVersionBuild,
                                                              RevitLanguage,
                                                              (System.Windows.Forms.IWin32Window)null);

        }

        /// <summary>
        /// A WPF window is wrapped in WindowWrapper because ExceptionDialog takes an IWin32Window
        /// owner; a null window stays null.
        /// </summary>
        internal static void ShowException(Exception ex, string actionBeingTaken, System.Windows.Window parentWindow) {
            Exception exceptionToUse = null;
            if (string.IsNullOrEmpty(actionBeingTaken) || string.IsNullOrEmpty(actionBeingTaken.Trim()))
                exceptionToUse = ex;
            else
                exceptionToUse = new Exception(string.Format("An error occurred when {0} -- {1}", actionBeingTaken, ex.Message), ex);

            TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(exceptionToUse,
                                                              GetApplicationDisplayName(),
                                                              System.Reflection.Assembly.GetExecutingAssembly(),
                                                              RevitVersionNumber,
                                                              RevitVersionBuild,
                                                              RevitLanguage,
                                                              parentWindow == null ? (IWin32Window)null : new WindowWrapper(parentWindow));

        }



        /// <summary>
        /// Creates a new PALClientSettings each time and returns only its settings file path.
        /// </summary>
        internal static string SettingsFilePath() {
            return new PALClientSettings().SettingsFilePath;
        }

        /// <summary>
        /// Derives the name from the journal file name. The text after the last backslash has its
        /// last three characters replaced by "id", so "journal.0012.txt" becomes "journal.0012.id".
        /// With no backslash, LastIndexOf gives -1 and the whole string is used.
        /// </summary>
        internal static string GetPalGuidFileName(Document doc) {
            var palFile = doc.Application.RecordingJournalFilename;
            int pos = palFile.LastIndexOf("\\");
            string palFileName = palFile.Substring(pos + 1);
            palFileName = palFileName.Substring(0, palFileName.Length - 3);
            palFileName += "id";
            return palFileName;



        }

        /// <summary>
        /// First write wins: a later call for the same central file name keeps the original UTC
        /// stamp.
        /// </summary>
        internal static void SetDocDateStamp(string centralFileName) {
            if (!DocDateStamps.ContainsKey(centralFileName))
                DocDateStamps.Add(centralFileName, DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// Returns an empty string for a file name that was never stamped, never null.
        /// </summary>
        internal static string GetDocDateStamp(string centralFileName) {
            if (!DocDateStamps.ContainsKey(centralFileName))
                return String.Empty;

            return DocDateStamps[centralFileName];
        }

        internal static Dictionary<string, string> DocDateStamps = new Dictionary<string, string>();

        /// <summary>
        /// Serializes obj with Json.NET and writes it to a new file in the queue folder. It returns
        /// true only after the using block has closed the file. Any failure, including a missing
        /// folder, is logged and returns false instead of throwing.
        /// </summary>
        internal static async Task<bool> Poster_WriteJsonAsync(object obj, string filename, Guid docGuid, bool isWorkshared) {
            try {
                string serializedObject = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
                var folderPath = Common.QueuePath;

                // The suffix is skipped for session records and for workshared documents, so
                // "LogViewDTO" for a non-workshared file becomes "LogViewDTO_nw".
                if (!filename.StartsWith("LogSessionDTO") && !isWorkshared)
                    filename += NON_WORKSHARED_SUFFIX;


                // The name is "{queue}\{18-digit UTC timestamp}-{docGuid}-{filename}.json". The
                // yyyyMMddHHmmssffff prefix makes the names sort in creation order, and
                // ten-thousandths of a second separate quick successive writes.
                using (StreamWriter outputFile = new StreamWriter(string.Format(@"{0}\{1}-{2}-{3}.json", folderPath, DateTime.UtcNow.ToString("yyyyMMddHHmmssffff"), docGuid.ToString(), filename))) {
                    await outputFile.WriteAsync(serializedObject);
                }
                return true;
            } catch (Exception ex) {
                MyLogger.Logger.AddToLog("In Common.Poster_WriteFileAsync(), " + ex.Message, true, false);
                return false;
            }


        }

        /// <summary>
        /// Same naming, suffix and error rules as Poster_WriteJsonAsync, but for a list that
        /// Json.NET serializes as a JSON array. Its log text also names Poster_WriteFileAsync.
        /// </summary>
        internal static async Task<bool> Poster_WriteOpenJsonAsync(List<Object> obj, string filename, Guid docGuid, bool isWorkshared) {
            try {
                string serializedObject = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
                var folderPath = Common.QueuePath;

                if (!filename.StartsWith("LogSessionDTO") && !isWorkshared)
                    filename += NON_WORKSHARED_SUFFIX;


                using (StreamWriter outputFile = new StreamWriter(string.Format(@"{0}\{1}-{2}-{3}.json", folderPath, DateTime.UtcNow.ToString("yyyyMMddHHmmssffff"), docGuid.ToString(), filename))) {
                    await outputFile.WriteAsync(serializedObject);
                }
                return true;
            } catch (Exception ex) {
                MyLogger.Logger.AddToLog("In Common.Poster_WriteFileAsync(), " + ex.Message, true, false);
                return false;
            }


        }
        /// <summary>
        /// Computes the guid file path from the journal name, stores it in m_QueueGuidFile, then
        /// appends the entry. The helper's exception is caught and logged here, so callers never
        /// see a failure.
        /// </summary>
        internal static void Poster_WriteGuidFile(Document doc, string centralFileName, Guid docGuid) {
            try {
                var palFile = GetPalGuidFileName(doc);
                m_QueueGuidFile = System.IO.Path.Combine(QueuePath, palFile);

                Poster_WriteGuidFileHelper(doc, centralFileName, docGuid);
            } catch (Exception ex) {
                MyLogger.Logger.AddToLog("In Common.Poster_WriteGuidFile(), " + ex.Message, true, false);
            }

        }

        /// <summary>
        /// Deletes the whole guid file named after the current journal, whatever entries it holds.
        /// A file that does not exist is not an error.
        /// </summary>
        internal static void Poster_DeleteGuidFile(Document doc, string centralFileName, Guid docGuid) {
            try {
                var palFile = GetPalGuidFileName(doc);
                var path = QueuePath;
                var sessionFile = string.Empty;
                if (File.Exists(System.IO.Path.Combine(path, palFile)))
                    File.Delete(System.IO.Path.Combine(path, palFile));
            } catch (Exception ex) {
                MyLogger.Logger.AddToLog("In Common.Poster_WriteGuidFile(), " + ex.Message, true, false);
            }

        }

        /// <summary>
        /// Returns path plus "\Cloud", creating that folder first if it does not exist.
        /// </summary>
        private static string GetCloudFolder(string path) {
            string cloudPath = path + CLOUD_QUEUE_FOLDER;
            if (!Directory.Exists(cloudPath))
                Directory.CreateDirectory(cloudPath);

            return cloudPath;
        }

        internal static string GetCentralFilePath(string fullFileName) {
            int pos = fullFileName.LastIndexOf("\\");
            string path = string.Empty;
            if (pos > 0)
                path = fullFileName.Substring(0, pos);
            else {
                pos = fullFileName.LastIndexOf("/");
                path = fullFileName.Substring(0, pos);
            }

            return path;
        }



        /// <summary>
        /// Writes one line per call in the form "centralFileName;docGuid". A new file is created
        /// when none exists; otherwise the line is appended with FileShare.ReadWrite, so other
        /// handles may keep the file open during the write.
        /// </summary>
        private static void Poster_WriteGuidFileHelper( Document doc, string centralFileName, Guid docGuid) {
            try {
                if (!File.Exists(m_QueueGuidFile)) {
                    using (StreamWriter output = new StreamWriter(m_QueueGuidFile))
                        output.WriteLine(centralFileName + ";" + docGuid.ToString());
                } else {
                    using (FileStream fs = new FileStream(m_QueueGuidFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                    using (StreamWriter output = new StreamWriter(fs))
                        output.WriteLine(centralFileName + ";" + docGuid.ToString());
                }
            } catch {
                // Any failure is replaced by a generic exception with no inner exception attached;
                // Poster_WriteGuidFile catches and logs it.
                throw new Exception("Error writing Guid file");
            }



        }

        /// <summary>
        /// Overwrites file with a single line holding a new GUID. The new GUID is returned even
        /// when the write fails and is only logged, so the caller may hold a GUID that is not on
        /// disk.
        /// </summary>
        internal static Guid Poster_WriteSessionGuidFile(string file) {
            Guid guid = Guid.NewGuid();
            try {
                using (StreamWriter output = new StreamWriter(file)) {
                    output.WriteLine(guid.ToString());
                }
            } catch (Exception ex) {
                MyLogger.Logger.AddToLog("In Common.Poster_WriteSessionGuidFile(), " + ex.Message, true, false);
            }

            return guid;
        }

        /// <summary>
        /// When exactly one Revit process of this version exists, treats this start as a new
        /// session. In that case it replaces the session file and records the session with
        /// SessionLog.Write. Otherwise it adopts the GUID written by the instance already running.
        /// Errors are only logged, and SessionGuid then keeps its previous value.
        /// </summary>
        internal static void SessionFile_Create() {
            var path = QueuePath;
            string file = string.Empty;

            try {
                if (RevitProcessCount(RevitVersionNumber) == 1) {
                    file = Path.Combine(path, SESSION_GUID_FILE) + RevitVersionNumber + ".txt";
                    SessionGuid = SessionFile_Write(file);
                    SessionLog.Write(); //write the Session to the DB
                } else {
                    // The file name is the same as in the first branch, for example
                    // "...\sessionguid2025.txt", so all instances of one Revit version share a
                    // single file.
                    file = Path.Combine(path, SESSION_GUID_FILE) + RevitVersionNumber + ".txt";
                    SessionGuid = Session_SetGuidHelper(file);
                }
            } catch {

                MyLogger.Logger.AddToLog("Error writing session file to queue.", true, false);
            }
        }

        /// <summary>
        /// File.Delete does not throw for a missing file, so only real I/O or permission errors
        /// reach the log.
        /// </summary>
        internal static void SessionFile_Delete() {
            var path = QueuePath;
            string file = string.Empty;

            try {
                file = Path.Combine(path, SESSION_GUID_FILE) + RevitVersionNumber + ".txt";
                File.Delete(file);
            } catch {
                MyLogger.Logger.AddToLog("Error deleting session file from queue.", true, false);
            }
        }

        /// <summary>
        /// Reuses the GUID on the file's first line when it parses. A missing file gives an empty
        /// string, and a missing or invalid GUID causes a new one to be written and returned.
        /// </summary>
        private static Guid Session_SetGuidHelper(string file) {
            Guid theGuid;
            try {
                string guidStr = Poster_ReadSessionGuidFile(file);
                if (Common.IsValidGuid(guidStr))
                    theGuid = new Guid(guidStr);
                else
                    theGuid = Poster_WriteSessionGuidFile(file);
            } catch {
                throw new Exception("Error reading session guid file");
            }

            return theGuid;
        }

        /// <summary>
        /// Runs only for the first instance. A file already present is read, deleted and reported
        /// before the new GUID file is written, so the old session ID is never reused.
        /// </summary>
        private static Guid SessionFile_Write(string file) {
            try {
                //if the file already exists, then Revit has crashed in the past in this session so we're going to create a new guid to indicate that this start is a new session and not part of the last session
                if (File.Exists(file)) {
                    Guid sessionGuid = Guid.Empty;  //pkid of the previous session if there was one
                    DateTime sessionStartDate = DateTime.UtcNow;   //date of the session file, which is the date of the crash originally
                    sessionGuid = SessionFile_ReadAndDelete(file, out sessionStartDate);    //we read here before writing; reading does the actual deleting as well
                    if (!sessionGuid.Equals(Guid.Empty))        //a guid was parsed so we have a crash - if no crash, an empty guid is returned
                        SessionLog.WriteUpdate(sessionGuid, sessionStartDate);
                }

                return Poster_WriteSessionGuidFile(file);
            } catch {
                throw new Exception("Error writing session guid file");
            }
        }

        /// <summary>
        /// If the file is missing, returns Guid.Empty with date set to the current UTC time.
        /// Otherwise it returns the parsed GUID and the file's UTC creation time, then deletes the
        /// file. Every error is swallowed, so a failure can leave the file in place and still
        /// return the values read so far.
        /// </summary>
        internal static Guid SessionFile_ReadAndDelete(string filename, out DateTime date) {
            Guid sessionGuid = Guid.Empty;
            date = DateTime.UtcNow;
            try {
                if (File.Exists(filename)) {
                    sessionGuid = SessionFile_Read(filename);
                    date = File.GetCreationTimeUtc(filename);
                    File.Delete(filename);
                }
            } catch {
            }
            return sessionGuid;
        }

        /// <summary>
        /// Only the first line is read; an unreadable file or invalid text yields Guid.Empty, with
        /// read errors logged.
        /// </summary>
        private static Guid SessionFile_Read(string file) {
            Guid guid = Guid.Empty;

            try {
                using (StreamReader output = new StreamReader(file)) {
                    string line = output.ReadLine();
                    if (IsValidGuid(line))
                        guid = new Guid(line);
                    else
                        guid = Guid.Empty;
                }
            } catch (Exception ex) {
                MyLogger.Logger.AddToLog("Common.Read_SessionFile(), " + ex.Message, true, false);
            }

            return guid;
        }

        /// <summary>
        /// Returns the raw first line without validation. It returns an empty string when the file
        /// is missing and null when the file is empty, because ReadLine returns null at end of
        /// stream. Callers pass the result through IsValidGuid.
        /// </summary>
        internal static string Poster_ReadSessionGuidFile(string filename) {
            string guid = string.Empty;
            if (!File.Exists(filename))
                return guid;

            try {
                using (StreamReader output = new StreamReader(filename)) {
                    guid = output.ReadLine();
                }
            } catch (Exception ex) {
                MyLogger.Logger.AddToLog("Common.Poster_ReadSessionGuidFile(), " + ex.Message, true, false);
            }


            return guid;
        }

        /// <summary>
        /// Extension method that uses reflection to look for a public instance or static property
        /// whose name matches exactly, including case. A null obj throws NullReferenceException
        /// from GetType.
        /// </summary>
        internal static bool ObjectHasProperty(this object obj, string propertyName) {
            return obj.GetType().GetProperty(propertyName) != null;
        }

        /// <summary>
        /// Starts the Poster executable found next to this assembly. If the file is missing, it
        /// returns silently without logging; start failures are logged.
        /// </summary>
        internal static void Poster_Launch() {
            Process PALProcess = new Process();

            var filename = string.Empty;
            try {
                filename = System.IO.Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), POSTER_EXE);

                if (!File.Exists(filename)) {
                    return;
                }

                // With UseShellExecute false the executable is started directly rather than
                // through the shell, and CreateNoWindow false lets it open its own console window.
                PALProcess.StartInfo.UseShellExecute = false;
                PALProcess.StartInfo.FileName = filename;
                PALProcess.StartInfo.CreateNoWindow = false;

                PALProcess.Start();
            } catch (Exception ex) {
                MyLogger.Logger.AddToLog("In Common.PosterLaunch(): " + ex.Message, true, false);
            }
        }

        /// <summary>
        /// Launches the Poster when no process with that name runs, or when none of the running
        /// ones belongs to the current Windows user. Both names are lowercased, so the comparison
        /// ignores case.
        /// </summary>
        internal static void Poster_LaunchIfClosed() {
            Process[] processes = Process.GetProcessesByName("TELBEZO.PAL.Poster");
            var num = processes.Length;
            if (num < 1)    //Poster is not running at all
            {
                Poster_Launch();
                return;
            }

            //check the username of the running Poster process to see if it matches what we have
            var foundMatch = false;
            for (int i = 0; i < processes.Length; ++i) {
                Process process = processes[i];
                // GetProcessOwner returns null when the owner cannot be read, which never equals
                // UserName, so such a process counts as not matching.
                if (GetProcessOwner(process.Id) == Common.UserName) {
                    foundMatch = true;
                    break;
                }
            }



            if (!foundMatch) {
                Poster_Launch();
            }
        }

        public static string UserName {
            get {
                return Environment.UserName.ToLowerInvariant();
            }
        }

        /// <summary>
        /// Queries WMI for the process with this ID and calls its GetOwner method. GetOwner fills
        /// argList[0] with the user name and argList[1] with the domain. A return value of 0 means
        /// success, and the user name is returned lowercased without the domain. If there is no
        /// match or the call fails, the method returns null.
        /// </summary>
        public static string GetProcessOwner(int processId) {
            string query = "Select * From Win32_Process Where ProcessID = " + processId;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
            ManagementObjectCollection processList = searcher.Get();
            foreach (ManagementObject obj in processList) {
                string[] argList = new string[] { string.Empty, string.Empty };
                int returnVal = Convert.ToInt32(obj.InvokeMethod("GetOwner", argList));
                if (returnVal == 0) {
                    return argList[0].ToLower();
                }
            }
            return null;
        }

        internal static void CrashMonitor_Launch(string jPath) {
            // Quoting keeps a journal path that contains spaces as one argument, for example
            // "\"C:\Rvt Journals\journal.0012.txt\" 2025".
            jPath = "\"" + jPath + "\"";
            string ver = RevitVersionNumber;
            Process PALProcess = new Process();
            var filename = String.Empty;

            try {
                // Unlike Poster_Launch, there is no existence check here, so a missing executable
                // surfaces as an exception from Start, which is logged.
                filename = System.IO.Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), MONITOR_EXE);
                PALProcess.StartInfo.Arguments = jPath + " " + ver;
                PALProcess.StartInfo.UseShellExecute = false;
                PALProcess.StartInfo.FileName = filename;
                PALProcess.StartInfo.CreateNoWindow = false;

                PALProcess.Start();
            } catch (Exception ex) {
                MyLogger.Logger.AddToLog("In CrashMonitor_Launch(): " + ex.Message, true, false);
            }
        }

        /// <summary>
        /// Drops the first two characters when the second one is a colon, so "C:\Proj\A.rvt"
        /// becomes "\Proj\A.rvt"; UNC and other paths are returned unchanged.
        /// </summary>
        internal static string StripDriveLetter(string fullPath) {
            if (fullPath.Substring(1, 1) == ":")
                fullPath = fullPath.Substring(2);

            return fullPath;
        }

        /// <summary>
        /// For a UNC path, returns the text after the two leading backslashes, matching word
        /// characters only: "\\fs01\share" gives "fs01", and "\\fs.dom\share" gives "fs". Any other
        /// path goes to GetServerC4R.
        /// </summary>
        internal static string GetFileServerName(string path) {
            Regex regex = new Regex(@"^\\\\(\w+)");
            Match match = regex.Match(path);
            if (match.Value != "")
                return match.Value.Substring(2);

            return GetServerC4R(path);
        }

        private static string GetServerC4R(string fullpath) {
            string result = "";
            var index = fullpath.IndexOf("//");
            if (index < fullpath.Length && index > 2)
                result = fullpath.Substring(0, index - 1);
            return result;
        }

        /// <summary>
        /// Orders the warnings by ElementId, concatenates five fields of each, and returns the MD5
        /// of the ASCII bytes as 32 uppercase hex characters. OrderBy is stable, so warnings with
        /// equal ElementId keep their input order, and that order still affects the result. An
        /// empty list hashes the empty string.
        /// </summary>
        public static string ComputeWarningsHash(List<LogWarningDTO> warnings) {
            string rawWarnings = string.Empty;
            foreach (LogWarningDTO p in warnings.OrderBy(p => p.ElementId)) {
                rawWarnings += p.DocSessionID.ToString() + p.ElementId.ToString() + p.ElementName + p.LevelName + p.Workset;
            }

            // ASCII encoding turns every non-ASCII character into '?', so names that differ only
            // in such characters produce the same hash.
            byte[] encodedPassword = System.Text.Encoding.ASCII.GetBytes(rawWarnings);
            return ByteArrayToString(new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(encodedPassword));
        }

        /// <summary>
        /// Same field concatenation and MD5 as ComputeWarningsHash, applied to a single warning.
        /// </summary>
        private static string ComputeWarningHash(LogWarningDTO warn) {
            string rawHash = string.Empty;

            rawHash += warn.DocSessionID.ToString() + warn.ElementId.ToString() + warn.ElementName + warn.LevelName + warn.Workset;
            byte[] encodedPassword = System.Text.Encoding.ASCII.GetBytes(rawHash);
            return ByteArrayToString(new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(encodedPassword));
        }

        /// <summary>
        /// MD5 of the file name's ASCII bytes; names differing only in non-ASCII characters
        /// collide.
        /// </summary>
        private static string ComputeHash(string centralFilename) {
            string rawHash = string.Empty;
            rawHash = centralFilename;
            byte[] encodedPassword = System.Text.Encoding.ASCII.GetBytes(rawHash);
            return ByteArrayToString(new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(encodedPassword));
        }

        /// <summary>
        /// Formats each byte as two uppercase hex digits, so 0x0A becomes "0A" and a 16-byte MD5
        /// becomes 32 characters. The initial capacity is only a hint, and the builder grows as
        /// needed.
        /// </summary>
        private static string ByteArrayToString(byte[] arrInput) {
            int i;
            StringBuilder sOutput = new StringBuilder(arrInput.Length);
            for (i = 0; i < arrInput.Length; i++) { 
                sOutput.Append(arrInput[i].ToString("X2"));
            }
            return sOutput.ToString();
        }

        /// <summary>
        /// Orders the entries by ViewTypeName, appends each name followed by its count, and hashes
        /// the result with MD5 like ComputeWarningsHash. The same set of view types and counts
        /// therefore gives the same hash whatever the input order, unless names repeat.
        /// </summary>
        public static string ComputeViewsHash(List<LogViewTypeDTO> views) {
            string rawViews = string.Empty;
            foreach (LogViewTypeDTO v in views.OrderBy(p => p.ViewTypeName)) {
                rawViews += v.ViewTypeName.ToString() + v.ViewCt.ToString();
            }

            byte[] encodedPassword = System.Text.Encoding.ASCII.GetBytes(rawViews);
            return ByteArrayToString(new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(encodedPassword));
        }

        /// <summary>
        /// Hashes a single view entry's name and count with the same scheme as ComputeViewsHash.
        /// </summary>
        private static string ComputeViewHash(LogViewTypeDTO v) {
            string rawHash = string.Empty;

            rawHash += v.ViewTypeName.ToString() + v.ViewCt.ToString();
            byte[] encodedPassword = System.Text.Encoding.ASCII.GetBytes(rawHash);
            return ByteArrayToString(new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(encodedPassword));
        }
    }
}
