/*
 * Keeps the logger's process-wide state in static fields: settings loaded from PALClientSettings,
 * the Revit user and company identity, the current ExternalCommandData and a per-session GUID.
 * Event data is serialized to JSON files in the queue folder. GetQueuePath loads settings on first
 * use, so every queue-writing method depends on it. A per-journal session log and a per-user
 * session-GUID file are kept next to those JSON files, and InitializeRevitSession decides from the
 * count of open Revit windows whether to restart or reuse the session GUID. Other helpers start
 * the client service executable, parse designation strings and compute MD5 hex digests over
 * warning and view-type records.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.WPF;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using MessageBox = System.Windows.MessageBox;


namespace TELBEZO.RET.ProjectActivityLogger
{
    static class Common
    {
        #region Fields
        internal static bool EnableLogging = true;
        internal static string TestMessage = "Hello? Hello? Is Anybody Out There?";
        internal static string PluginFolderSuffix = @"\Autodesk Revit Plug-In";
        internal static string ProductName = "Project Activity Logger";
        internal static string FeedbackUrl = "https://plugins.example/plugins-feedback/";
        internal static string ReinstallMessage = @"- If you are using a private install of Revit, please remember to uninstall before reinstalling the latest version." + System.Environment.NewLine + "- If you are using Revit from the company server, please remove the old version files for all users, and re-install.";
        internal static string ErrorReportMessage = @"An error occurred. Please send a copy of this message via email to: support@plugins.example.

If this error occurs when opening the Project Activity Logger command, there may be a conflict with another Autodesk Plug-in product. Please check your Autodesk Apps Manager, External Applications for other Autodesk Plug-ins which may be causing an issue with Project Activity Logger. You may disable all Autodesk plug-ins except Project Activity Logger to see if it fixes the issue.

If you know of any other AddIns or Plug-ins which are also having an issue with the Project Activity Logger, please CC them to confirm.

Please remember to include relevant Project information, and Steps to Reproduce the problem in your email, along with company name and Seat ID.

Steps or notes to reproduce the problem:
- If you have auto-saving enabled, please revert your links back to offline mode before making a copy and emailing the problem file.

";
        internal static string AppClassName = "TELBEZO.RET.ProjectActivityLogger.App";
        internal static Autodesk.Revit.UI.UIApplication UIApp;
        internal static UIControlledApplication UIControlledApp;
        /// <summary>
        /// Maps an event key to the UTC time it was first recorded, in the sortable "s" format (for
        /// example "2021-03-04T10:15:30"); RecordEventTime fills it and GetEventTime reads it.
        /// </summary>
        internal static Dictionary<string, string> EventTimes = new Dictionary<string, string>();
        /// <summary>
        /// Read by ValidateCommandContext: with the defaults here, family documents are rejected
        /// and project documents pass. If both flags were true, every document would be rejected.
        /// </summary>
        internal static bool BlockFamilyDocuments = true;
        internal static bool OnlyFamilyDocuments = false;
        internal static bool IsBusy = false;
        private static string postMode;
        private static string hostName;
        private static string behindFirewallCompanyId;
        private static string localServiceVersion;
        private static ExternalCommandData commandData;
        private static string revitUserName;
        private static string accountId;
        private static string companyName;
        private static string seatId;
        /// <summary>
        /// Holds Guid.Empty until InitializeRevitSession sets it from the per-user session file.
        /// </summary>
        private static Guid revitSessionId;

        /// <summary>
        /// An empty or whitespace value means settings are not loaded yet; GetQueuePath then calls
        /// LoadSettings before returning it.
        /// </summary>
        internal static string QueueFolder = string.Empty;
        /// <summary>
        /// Set by WriteSessionEvent just before AppendSessionLog reads it, so AppendSessionLog
        /// writes to whatever path the last WriteSessionEvent call chose.
        /// </summary>
        internal static string SessionLogPath = string.Empty;
        internal static string SessionLogFolder = string.Empty;

        #endregion


        #region Methods

        public static string GetDocsWideDetailLinesName()
        {
                        return "DocsWideDetailLines";
            }
        internal static int GetDefaultCount()
        {
                        return 0;
            }
        /// <summary>
        /// Reads the settings file and copies its values into the static fields. The queue folder
        /// goes through GetActualFolder, and the post mode is stored in lower case.
        /// </summary>
        internal static void LoadSettings()
        {
                        PALClientSettings _settings = new PALClientSettings();
            _settings.LoadAppSettings();

            QueueFolder = _settings.GetActualFolder(_settings.QueuePath);
            SetPostMode(_settings.PostMode.ToLower());
            SetHostName(_settings.HostName);
            SetLocalServiceVersion(_settings.LocalServiceVer);
            SetBehindFirewallCompanyId(_settings.BehindFirewallCompanyId);
        }
        internal static string GetProductName()
        {
                        return "Project Activity Logger";
            }

        /// <summary>
        /// Used to generate the Outlook Email bug report.
        /// </summary>
        /// <returns></returns>
        internal static string GetBugReportEmail()
        {
                        return "Support Team <support@plugins.example?fancy=1>?Subject=Revit API Plugin 'Project Activity Logger' Exception in Revit 2021";
            }

        internal static string GetReproduceStepsNote()
        {
                        return @"Steps or notes to reproduce the problem:" + System.Environment.NewLine +
                "- Also, if you have auto-saving enabled, please revert your links back to offline mode before making a copy and emailing the problem file.";
            }

        /// <summary>
        /// Settings load lazily here. If the loaded settings still give a blank folder, every later
        /// call reloads them.
        /// </summary>
        internal static string GetQueuePath()
        {							
			if (string.IsNullOrWhiteSpace(QueueFolder))
            {
                LoadSettings();
            }
			return QueueFolder;
        }
			internal static string GetPostMode()
            {
                        return postMode;
            }
			internal static void SetPostMode(string value)
            {
                        postMode = value;
            }
			internal static string GetHostName()
            {
                        return hostName;
            }
			internal static void SetHostName(string value)
            {
                        hostName = value;
            }
			internal static string GetBehindFirewallCompanyId()
            {
                        return behindFirewallCompanyId;
            }
			internal static void SetBehindFirewallCompanyId(string value)
            {
                        behindFirewallCompanyId = value;
            }

			internal static string GetLocalServiceVersion()
            {
                        return localServiceVersion;
            }
			internal static void SetLocalServiceVersion(string value)
            {
                        localServiceVersion = value;
            }

			internal static bool GetIsBusy()
            {
                        return IsBusy;
            }
			internal static void SetIsBusy(bool value)
            {
                        IsBusy = value;
            }
			internal static ExternalCommandData GetCommandData()
            {
                        return commandData;
            }
			internal static void SetCommandData(ExternalCommandData value)
            {
                        commandData = value;
            }

			internal static string GetRevitUserName()
            {
                        return revitUserName;
            }
			internal static void SetRevitUserName(string value)
            {
                        revitUserName = value;
            }

			internal static string GetAccountId()
            {
                        return accountId;
            }

			internal static void SetAccountId(string value)
            {
                        accountId = value;
            }
			internal static string GetCompanyName()
            {
                        return companyName;
            }
			internal static void SetCompanyName(string value)
            {
                        companyName = value;
            }

			internal static string GetSeatId()
            {
                        return seatId;
            }
			internal static void SetSeatId(string value)
            {
                        seatId = value;
            }
			/// <summary>
			/// Joins the three identity values with semicolons. A null part becomes an empty string
			/// in the concatenation, so an unset company gives "user1;;42".
			/// </summary>
			internal static string GetUserInfo()
        {
								return GetRevitUserName() + ";" + GetCompanyName() + ";" + GetSeatId();

        }

        /// <summary>
        /// Convert value in bytes to value in mb(1024x1024).
        /// </summary>
        /// <param name="bytes">value to convert</param>
        /// <returns></returns>
        public static Int32 BytesToMegabytes(int bytes)
        {
            // Integer division truncates twice: 3,000,000 bytes gives 2,929 after the first
            // division and 2 after the second. Zero and negative input return 0.
            if (bytes > 0)
                return bytes / 1024 / 1024;
            return (0);
        }
        internal static string GetRevitTempDirName()
        {
							return "RevitTempDir";
				}
			internal static Guid GetRevitSessionId()
            {
                        return revitSessionId;
            }

			internal static void SetRevitSessionId(Guid value)
            {
                        revitSessionId = value;
            }
			internal static string GetTempUploadFolder()
            {
                        return @"C:\TempRevitUploadFiles";
            }
			/// <summary>
			/// Accepts any layout Guid.TryParse accepts, with or without braces or hyphens. Null or
			/// empty text returns false.
			/// </summary>
			internal static bool IsValidGuid(string docGUID)
        {
            Guid g;
            if (Guid.TryParse(docGUID, out g))
                return true;
            return false;
        }
			/// <summary>
			/// Counts running processes named "Revit" whose main window title contains the given
			/// text, across every Revit process the call can see. InitializeRevitSession passes the
			/// Revit user name here; an empty string is contained in every title, so it would count
			/// all Revit windows.
			/// </summary>
			internal static int CountRevitWindows(string prefilename)
        {
								Process[] procs = Array.FindAll(Process.GetProcesses(), p => p.ProcessName == @"Revit");
								int filecount = 0;
								for (int i = 0; i < procs.Length; i++)
								{
																Process proc = procs[i];

																if (proc.MainWindowTitle.Contains(prefilename))
																{
																							filecount++;
																}
								}

								return filecount;
				}
			/// <summary>
			/// The checks run in this order because each one guards the dereference made by the
			/// next. The last check fails only when the stored Revit user name equals the literal
			/// shown.
			/// </summary>
			internal static void ValidateCommandContext()
        {

												if (GetCommandData() == null)
                                                {
																																throw new Exception("CommandData is null, plugin likely doesn't have access to revit revit.");
												}

                                                if (GetCommandData().Application == null)
                                                {
																																throw new Exception("Revit Application is null, restart Revit.");
												}

                                                if (GetCommandData().Application.ActiveUIDocument == null)
                                                {
																																throw new Exception("UIDoc is null, please restart Revit.");
												}

                                                if (GetCommandData().Application.ActiveUIDocument.Document.IsFamilyDocument && BlockFamilyDocuments)
                                                {
																																throw new Exception("Project Template files are not supported at the moment.");
												}

								// The mirror of the previous check: when OnlyFamilyDocuments is
								// set, a project document is rejected.
								if (GetCommandData().Application.ActiveUIDocument.Document.IsFamilyDocument==false && OnlyFamilyDocuments)
                                {
																																throw new Exception("Only Project Template files are supported at the moment.");
												}

                                                if (GetRevitUserName() == "RET.ProjectActivityLogger")
                                                {
																																throw new Exception("RET.ProjectActivityLogger");
												}
								}
			/// <summary>
			/// Walks the command-data chain one level at a time and returns null instead of
			/// throwing when any link is missing. The task dialog appears only when the caller asks
			/// for it.
			/// </summary>
			internal static Document GetActiveDocument(bool showAlert)
        {
								Document doc = null;
								if (GetCommandData()!=null && GetCommandData().Application!=null && GetCommandData().Application.ActiveUIDocument!=null && GetCommandData().Application.ActiveUIDocument.Document!=null)
                {
																doc = GetCommandData().Application.ActiveUIDocument.Document;
												}													
																																						
								if (doc == null && showAlert)
                {
																																Autodesk.Revit.UI.TaskDialog.Show(@"No Document Found", "Please open a project or RFA family file then run this tool.", Autodesk.Revit.UI.TaskDialogCommonButtons.Ok);
												}

								return doc;
				}
			internal static void ShowMessage(string Message)
        {
                MessageBox.Show(Message, "Project Activity Logger", System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
			/// <summary>
			/// When the message is null, empty or whitespace, the original exception is shown
			/// unchanged. Otherwise a new exception carries the message, a blank line, "Error
			/// Message:" and the original text, with the original kept as the inner exception. The
			/// three overloads differ only in the owner window handed to the dialog.
			/// </summary>
			internal static void ShowException(Exception ex, string message, IWin32Window window)
        {
            Exception NewEx = null;
            if (string.IsNullOrEmpty(message) || string.IsNullOrEmpty(message.Trim()))
            {
                NewEx = ex;
            }
            else
            {
                NewEx = new Exception(string.Format("{0}\r\n\r\nError Message:\r\n{1}", message, ex.Message), ex);
            }

            TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(NewEx, GetProductName(), Assembly.GetExecutingAssembly(), GetRevitUserName(), GetCompanyName(), GetSeatId(), window);

        }
        /// <summary>
        /// Same wrapping rule as the overload above, shown without an owner window.
        /// </summary>
        internal static void ShowException(Exception ex, string message)
        {
            Exception NewEx = null;
            if (string.IsNullOrEmpty(message) || string.IsNullOrEmpty(message.Trim()))
            {
                NewEx = ex;
            }
            else
            {
                NewEx = new Exception(string.Format("{0}\r\n\r\nError Message:\r\n{1}", message, ex.Message), ex);
            }

            TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(NewEx, GetProductName(), Assembly.GetExecutingAssembly(), GetRevitUserName(), GetCompanyName(), GetSeatId(), (IWin32Window)null);

        }
        /// <summary>
        /// Same wrapping rule; a WPF window is wrapped in WindowWrapper so the dialog can use it as
        /// its owner, and a null window gives no owner.
        /// </summary>
        internal static void ShowException(Exception ex, string message, Window window)
        {
            Exception NewEx = null;
            if (string.IsNullOrEmpty(message) || string.IsNullOrEmpty(message.Trim()))
            {
                NewEx = ex;
            }
            else
            {
                NewEx = new Exception(string.Format("{0}\r\n\r\nError Message:\r\n{1}", message, ex.Message), ex);
            }

            TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(NewEx, GetProductName(), Assembly.GetExecutingAssembly(), GetRevitUserName(), GetCompanyName(), GetSeatId(), (window == null) ? null : new WindowWrapper(window));

        }
        /// <summary>
        /// Builds a fresh settings object only to read its file path; nothing is loaded into the
        /// static fields.
        /// </summary>
        internal static string GetSettingsFilePath()
        {
												PALClientSettings _settings = new PALClientSettings();
            return _settings.SettingsFilePath;
        }
        /// <summary>
        /// Keeps the text after the last backslash of the journal path, cuts its last three
        /// characters and appends "log". For example "...\journal.0042.txt" becomes
        /// "journal.0042.log". With no backslash, LastIndexOf gives -1, so the whole name is used.
        /// </summary>
        internal static string GetJournalLogName(Document doc)
        {
                        string JournalName = doc.Application.RecordingJournalFilename;
            int charloc = JournalName.LastIndexOf(@"\");
            string out_name = JournalName.Substring(charloc + 1);
            out_name = out_name.Substring(0, out_name.Length - 3);
            out_name += "log";
            return out_name;
        }

        /// <summary>
        /// Only the first call for a key stores a time; later calls with the same key leave the
        /// earlier time in place.
        /// </summary>
        internal static void RecordEventTime(string key)
        {
            if (!EventTimes.ContainsKey(key))
            {
                EventTimes.Add(key, DateTime.UtcNow.ToString("s"));
            }
        }

        /// <summary>
        /// Returns an empty string for a key that was never recorded.
        /// </summary>
        internal static string GetEventTime(string key)
        {
            if (!EventTimes.ContainsKey(key)) return string.Empty;
            return EventTimes[key];
        }

        /// <summary>
        /// Serialization or file errors are logged and reported as false, so callers never see an
        /// exception from here.
        /// </summary>
        internal static async Task<bool> WriteJsonAsync(object obj,string filename,Guid docGuid,bool isWorkshared)
        {
            try
            {
                string serializedjson = JsonConvert.SerializeObject(obj);
                string folderPath = Common.GetQueuePath();
                // ".logsync" is added to the name unless it starts with "SYNCHCK_" or the document
                // is workshared.
                if (!filename.StartsWith("SYNCHCK_")&&!isWorkshared)
                {
                    filename += ".logsync";
                }
                // File name is <queue>\TELBEZO_PAL_<UTC time>_<doc guid>#<name>.json; the seven
                // fractional-second digits make names sort by write time and rarely collide. E.g.
                // name "Open" for a non-workshared document becomes "...#Open.logsync.json".
                using (var sw = new StreamWriter(string.Format(@"{0}\TELBEZO_PAL_{1}_{2}#{3}.json", folderPath, DateTime.UtcNow.ToString("yyyy-MM-dd HH.mm.ss.fffffff"), docGuid.ToString(), filename)))
                {
                    await sw.WriteAsync(serializedjson);
                }
                return true;
            }
            catch (Exception ex)
            {
                MyLogger.GetInstance().AddToLog("Unable to write async json process log: " + ex.Message, true, false);
                return false;
            }
        }
        /// <summary>
        /// Same naming and error handling as WriteJsonAsync, but the list is serialized as one JSON
        /// array in a single file.
        /// </summary>
        internal static async Task<bool> WriteJsonListAsync(List<object> obj, string filename, Guid docGuid, bool isWorkshared)
        {
            try
            {
                string serializedjson = JsonConvert.SerializeObject(obj);
                string folderPath = Common.GetQueuePath();
                if (!filename.StartsWith("SYNCHCK_") && !isWorkshared)
                {
                    filename += ".logsync";
                }
                using (var sw = new StreamWriter(string.Format(@"{0}\TELBEZO_PAL_{1}_{2}#{3}.json", folderPath, DateTime.UtcNow.ToString("yyyy-MM-dd HH.mm.ss.fffffff"), docGuid.ToString(), filename)))
                {
                    await sw.WriteAsync(serializedjson);
                }
                return true;
            }
            catch (Exception ex)
            {
                MyLogger.GetInstance().AddToLog("Unable to write async json process log: " + ex.Message, true, false);
                return false;
            }
        }
        /// <summary>
        /// Points SessionLogPath at the journal-named log in the queue folder, then appends one
        /// "className;docGUID" line to it. Errors rethrown by AppendSessionLog are logged here and
        /// not passed on.
        /// </summary>
        internal static void WriteSessionEvent(Document doc,string className,Guid docGUID)
        {
            try
            {
                string out_name = GetJournalLogName(doc);
                SessionLogPath = System.IO.Path.Combine(GetQueuePath(), out_name);
                AppendSessionLog(doc, className, docGUID);
            }
            catch (Exception ex)
            {
                MyLogger.GetInstance().AddToLog("Unable to write Started. Closed and Committed Event to Json: " + ex.Message, true, false);
            }
        }

        /// <summary>
        /// Removes the same journal-named file that WriteSessionEvent appends to. File.Delete does
        /// not throw when the file is already gone.
        /// </summary>
        internal static void DeleteSessionLog(Document doc, string className, Guid docGUID)
        {
            try
            {
                string out_name = GetJournalLogName(doc);
                string folderPath = Common.GetQueuePath();
                System.IO.File.Delete(System.IO.Path.Combine(folderPath, out_name));
                
            }
            catch(Exception ex)
            {
                MyLogger.GetInstance().AddToLog("Unable to write Started. Closed and Committed Event to Json: " + ex.Message, true, false);
            }
        }

        /// <summary>
        /// Appends a "TELBEZO_PAL" subfolder with a trailing backslash to the given folder and
        /// creates it if absent.
        /// </summary>
        private static string EnsurePalFolder(String folderName)
        {
            string folderPath = folderName + @"\TELBEZO_PAL\";
            if (!System.IO.Directory.Exists(folderPath))
            {
                System.IO.Directory.CreateDirectory(folderPath);
            }
            return folderPath;
        }

        /// <summary>
        /// Returns the text before the last backslash. When there is none, or it is the first
        /// character, it returns the text before the last '#', so "a#b.json" gives "a".
        /// </summary>
        internal static String GetParentPath(String filename)
        {
            int charloc = filename.LastIndexOf(@"\");
            string out_name = String.Empty;
            if (charloc > 0)
            {
                out_name = filename.Substring(0, charloc);
            }
            else
            {
                charloc = filename.LastIndexOf(@"#");

                out_name = filename.Substring(0, charloc);
            }

            return out_name;
        }

        /// <summary>
        /// The first write creates the file. Later writes open it in append mode with
        /// FileShare.ReadWrite, so other handles may keep it open for reading or writing meanwhile.
        /// Any failure is replaced by a generic exception for WriteSessionEvent to log.
        /// </summary>
        private static void AppendSessionLog(Document doc, string className, Guid docGUID)
        {
            try
            {
                if (!File.Exists(SessionLogPath))
                {
                    using (StreamWriter sw = new StreamWriter(SessionLogPath))
                    {
                        sw.WriteLine(className + ";" + docGUID.ToString());
                    }
                    return;
                }
                using (System.IO.FileStream fs = new System.IO.FileStream(SessionLogPath, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                    {
                        sw.WriteLine(className + ";" + docGUID.ToString());
                    }
                }
            }
            catch
            {
                throw new Exception("Unable to write json log.");
            }
        }

        /// <summary>
        /// Overwrites the file with a fresh GUID on a single line. The GUID is returned even when
        /// the write fails, so the session continues with an id that is not on disk.
        /// </summary>
        internal static Guid WriteNewSessionGuid(string filename)
        {
            Guid out_Guid = Guid.NewGuid();
            try
            {
                using (StreamWriter sw = new StreamWriter(filename))
                {
                    sw.WriteLine(out_Guid.ToString());
                }
            }
            catch (Exception ex)
            {
                MyLogger.GetInstance().AddToLog("Unable to write Started Event to Json client guid session log: " + ex.Message, true, false);
            }
            return out_Guid;
        }

        /// <summary>
        /// A count of exactly one means this is the only Revit window whose title matches the user
        /// name. In that case the old session file is logged and replaced, and pending sessions are
        /// processed. With zero or several matching windows, the GUID already in the file is reused
        /// so parallel instances share one session id. Any failure leaves revitSessionId unchanged.
        /// </summary>
        internal static void InitializeRevitSession()
        {
            string folderPath = GetQueuePath();
            try
            {
                int otherRevitInstances = CountRevitWindows(GetRevitUserName());

                if (otherRevitInstances == 1)
                {
                    // The user name and ".log" are appended straight onto the combined path with
                    // no separator, e.g. "<queue>\TELBEZO.RET.ProjectActivityLoggerjdoe.log".
                    // DeleteRevitSessionFile builds the same name and must stay in step with this.
                    SetRevitSessionId(RestartSessionGuid(System.IO.Path.Combine(folderPath, "TELBEZO.RET.ProjectActivityLogger") + GetRevitUserName() + ".log"));
                    SessionLog.ProcessPendingSessions();
                }
                else
                {
                    SetRevitSessionId(ReadOrCreateSessionGuid(System.IO.Path.Combine(folderPath, "TELBEZO.RET.ProjectActivityLogger") + GetRevitUserName() + ".log"));
                }
            }
            catch{
                MyLogger.GetInstance().AddToLog("Unable to write Temp Revit ID session log", true, false);
            }
        }
                           /// <summary>
                           /// Builds the per-user session file name the same way as
                           /// InitializeRevitSession and deletes it. Failures are only logged.
                           /// </summary>
                           internal static void DeleteRevitSessionFile()
                           {
                                               string folderPath = GetQueuePath();
            try
            {
                System.IO.File.Delete(System.IO.Path.Combine(folderPath, "TELBEZO.RET.ProjectActivityLogger") + GetRevitUserName() + ".log");
            }
            catch
            {
                MyLogger.GetInstance().AddToLog("Unable to write Temp Revit ID session log", true, false);
            }
}
        /// <summary>
        /// Reuses the file's first line when it parses as a GUID. A missing file gives an empty
        /// string and an empty file gives null; both fail the check, so a new GUID is written.
        /// </summary>
        private static Guid ReadOrCreateSessionGuid(string filename)
        {
            Guid out_Guid;
            try
            {
                string tmprevitid = ReadFirstLine(filename);
                if (IsValidGuid(tmprevitid))
                {
                    out_Guid = new Guid(tmprevitid);
                }
                else
                {
                    out_Guid = WriteNewSessionGuid(filename);
                }
            }
            catch
            {
                throw new Exception("Unable to write Temp Revit ID session log.");
            }
            return out_Guid;
                        }

        /// <summary>
        /// If a previous session file exists, its GUID and creation time are read and the file
        /// deleted. A non-empty GUID is then reported to SessionLog.LogPreviousSession with that
        /// creation time as the session's start. A new GUID is written afterwards whether or not a
        /// previous file existed.
        /// </summary>
        private static Guid RestartSessionGuid(string filename)
        {
            try
            {
                if (File.Exists(filename))
                {
                    Guid GUIDOpen = Guid.Empty;
                    DateTime dt = DateTime.UtcNow;
                    GUIDOpen = ReadAndDeleteSessionFile(filename, out dt);
                    if (!GUIDOpen.Equals(Guid.Empty))
                    {
                        SessionLog.LogPreviousSession(GUIDOpen, dt);
                    }

                }
                return Common.WriteNewSessionGuid(filename);
            }
            catch
            {
                throw new Exception("Unable to write Temp Revit ID session and Open event log.");
            }


        }

        /// <summary>
        /// creationTime defaults to the current UTC time, so callers get a value even when the file
        /// is missing or unreadable. Errors are swallowed and return Guid.Empty. The delete runs
        /// only after the GUID and time have been read.
        /// </summary>
        internal static Guid ReadAndDeleteSessionFile(string filename, out DateTime creationTime)
        {
            Guid GUIDOpen = Guid.Empty;
            creationTime = DateTime.UtcNow;
            try {
            if (File.Exists(filename))
            {
                   GUIDOpen = ReadGuidFromFile(filename);
                   creationTime = File.GetCreationTimeUtc(filename);
                   File.Delete(filename);
               }
            }
            catch
{

            }

            return GUIDOpen;
}

        /// <summary>
        /// Only the first line is inspected; a missing or malformed GUID yields Guid.Empty, and
        /// read errors are logged instead of thrown.
        /// </summary>
        private static Guid ReadGuidFromFile(string filename)
        {
            Guid out_Guid = Guid.Empty;
            try
            {
                using (StreamReader sr = new StreamReader(filename))
                {
                    string line = sr.ReadLine();
                    if (Common.IsValidGuid(line))
                    {
                        out_Guid = new Guid(line);
                    }
                }
            }
            catch (Exception ex)
            {
                MyLogger.GetInstance().AddToLog("Unable to read Open Event time from json: " + ex.Message, true, false);
            }
            return out_Guid;
        }

        /// <summary>
        /// Returns an empty string for a missing file and null for an empty one, since ReadLine
        /// returns null at end of stream. Read errors are logged and give an empty string.
        /// </summary>
        internal static string ReadFirstLine(string filename)
        {
            string out_Guid = string.Empty;
            if (!File.Exists(filename))
            {
                return out_Guid;
            }
            try
            {
                using (StreamReader sr = new StreamReader(filename))
                {
                    out_Guid = sr.ReadLine();
                }
            }
            catch (Exception ex)
            {
                MyLogger.GetInstance().AddToLog("Unable to read session guid from json: " + ex.Message, true, false);
            }
            return out_Guid;
        }


        /// <summary>
        /// Property Exist
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="prop"></param>
        /// <returns></returns>
        internal static bool HasProperty(this object obj, string prop)
        {
            return obj.GetType().GetProperty(prop) != null;
        }

        /// <summary>
        /// Starts the client service executable from the folder this assembly was loaded from. A
        /// missing executable is skipped without a log entry; launch errors are logged.
        /// </summary>
        internal static void StartClientService()
        {
            Process clientservice = new Process();
            try
            {
                string strLoginExePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "TELBEZO.PAL.ClientService.exe");
                if (File.Exists(strLoginExePath))
                {
                    clientservice.StartInfo.UseShellExecute = false;
                    clientservice.StartInfo.FileName = strLoginExePath;
                    clientservice.StartInfo.CreateNoWindow = false;
                    clientservice.Start();
                }

            }
            catch (Exception ex)
            {
                MyLogger.GetInstance().AddToLog("Unable to run Process Service Launch: " + ex.Message, true, false);
            }
        }

        /// <summary>
        /// Starts the client service when no process of that name runs, or when every running copy
        /// belongs to another Windows user. Both owner and current user are compared in lower case.
        /// </summary>
        internal static void EnsureClientServiceRunning()
        {
            Process[] registeredApps = Array.FindAll(Process.GetProcesses(), pexa => pexa.ProcessName == "TELBEZO.PAL.ClientService");
            if (registeredApps.Length < 1)
            {
                StartClientService();
            }
            else
            {
                bool hasuserrunning = false;
                for (int i = 0; i < registeredApps.Length; i++)
                {
                    if (GetProcessOwner(registeredApps[i].Id) == GetCurrentUser())
                    {
                        //no need to reopen clientservice
                        hasuserrunning = true;
                        break;
                    }
                }
                if (!hasuserrunning)
                {
                    StartClientService();
                }
            }



        }

        /// <summary>
        /// Get current user
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentUser()
        {
            return Environment.UserName.ToLowerInvariant();
        }

        /// <summary>
        /// Get user who hosts the process using process id
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public static string GetProcessOwner(int pid)
        {
            ManagementObjectSearcher processList = new ManagementObjectSearcher("Select * From Win32_Process Where ProcessID=" + pid.ToString());

            foreach (ManagementObject processInfo in processList.Get())
            {
                String[] ownerInfo = new string[2] { string.Empty, string.Empty };
                if (Convert.ToInt32(processInfo.InvokeMethod("GetOwner", ownerInfo)) == 0)
                {
                    return ownerInfo[0].ToLower(); //Username
                }
            }

            return null;
        }

        /// <summary>
        /// Passes the process GUID and the Revit user name to the client service as two quoted
        /// arguments. Quotes inside the user name are escaped with a backslash, so GUID abc and
        /// user name ab"c give the arguments "abc" "ab\"c". An empty user name adds nothing after
        /// the space.
        /// </summary>
        internal static void AssignNewUser(string ProcessGuid)
        {
            ProcessGuid = @"""" + ProcessGuid + @"""";
            String revitusername = GetRevitUserName();
            if (!string.IsNullOrEmpty(revitusername))
            {
                revitusername = @"""" + revitusername.Replace(@"""", @"\""") + @"""";
            }
            Process assignNewUser = new Process();

            try
            {
                string strLoginExePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "TELBEZO.PAL.ClientService.exe");
                assignNewUser.StartInfo.Arguments = ProcessGuid + " " + revitusername;
                assignNewUser.StartInfo.UseShellExecute = false;
                assignNewUser.StartInfo.FileName = strLoginExePath;
                assignNewUser.StartInfo.CreateNoWindow = false;
                assignNewUser.Start();
            }
            catch (Exception ex)
            {
                MyLogger.GetInstance().AddToLog("Unable to run Process Service in Admin Mode to assign new user: " + ex.Message, true, false);
            }
        }

        /// <summary>
        /// Drops a one-character prefix followed by a colon, so "A:123" becomes "123" and "123" is
        /// returned as is. The input needs at least two characters.
        /// </summary>
        internal static string TrimDesignationPrefix(string DesignationId)
        {
            if (DesignationId.Substring(1, 1) == ":")
            {
                DesignationId = DesignationId.Substring(2);
            }
            return DesignationId;
        }

        /// <summary>
        /// Looks for digits, colon, digits, colon, digits and word characters. A match loses its
        /// first two characters: "x 1:23:45ab" matches "1:23:45ab" and returns "23:45ab". Without a
        /// match, the text before a '&gt;' marker is tried.
        /// </summary>
        internal static string ParseDesignationId(string DesignationId)
        {
                        Regex re = new Regex(@"\d+:\d+:\d+\w+");
            Match m = re.Match(DesignationId);

            if (m.Value != "")
            {
                return m.Value.Substring(2);
            }
            return GetDesignationBeforeMarker(DesignationId);
        }
                           /// <summary>
                           /// With '&gt;' at an index above 2, returns the text that ends one
                           /// character before the '&gt;', so "abc &gt;x" (with '&gt;' at index 4)
                           /// gives "abc". A missing '&gt;' gives -1 and an empty result.
                           /// </summary>
                           private static string GetDesignationBeforeMarker(string DesignationId)
                           {
                               string out_d = "";
                               int IndexGreaterThan = DesignationId.IndexOf(">");

                               if (IndexGreaterThan < DesignationId.Length && IndexGreaterThan > 2)
                               {
                                   out_d = DesignationId.Substring(0, IndexGreaterThan - 1);
                               }


                               return out_d;
                           }
                           /// <summary>
                           /// Records are sorted by ElementId before their fields are concatenated,
                           /// so the same records in any input order give the same digest. OrderBy
                           /// is stable, so ties keep their input order. ASCII encoding turns
                           /// non-ASCII characters into '?'. The MD5 digest comes back as 32
                           /// uppercase hex characters, and an empty list hashes the empty string.
                           /// </summary>
                           public static string ComputeWarningsHash(List<LogWarningDTO> pDocSessionLog)
                           {
                               string combine = string.Empty;
                               foreach (LogWarningDTO docsession in pDocSessionLog.OrderBy(p => p.ElementId))
                               {
                                   combine += docsession.DocSessionID.ToString() + docsession.ElementId.ToString() + docsession.ElementName + docsession.LevelName + docsession.Workset;
                               }

                               byte[] encodedPassword = Encoding.ASCII.GetBytes(combine);
                               byte[] hash = new MD5CryptoServiceProvider().ComputeHash(encodedPassword);
                               return ToHexString(hash);

                           }
        /// <summary>
        /// Single-record form of ComputeWarningsHash, built from the same five fields in the same
        /// order.
        /// </summary>
        private static string ComputeWarningHash(LogWarningDTO pDocSessionLog)
        {
            string combine = string.Empty;

                combine += pDocSessionLog.DocSessionID.ToString() + pDocSessionLog.ElementId.ToString() + pDocSessionLog.ElementName + pDocSessionLog.LevelName + pDocSessionLog.Workset;


            byte[] encodedPassword = Encoding.ASCII.GetBytes(combine);
            byte[] hash = new MD5CryptoServiceProvider().ComputeHash(encodedPassword);
            return ToHexString(hash);

        }

        /// <summary>
        /// MD5 of the ASCII bytes of the name alone, as uppercase hex.
        /// </summary>
        private static string ComputeViewTypeNameHash(string ViewTypeName)
        {
            string combine = string.Empty;

            
            combine = ViewTypeName;

            
            byte[] encodedPassword = Encoding.ASCII.GetBytes(combine);
            byte[] hash = new MD5CryptoServiceProvider().ComputeHash(encodedPassword);
            return ToHexString(hash);

        }

        /// <summary>
        /// Formats each byte with "X2": two uppercase hex digits, so a 16-byte MD5 digest gives 32
        /// characters, and byte 0x0A gives "0A".
        /// </summary>
        private static string ToHexString(byte[] hash)
        {
            
            int i;
            StringBuilder sb = new StringBuilder(hash.Length);
            for (i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }
                           /// <summary>
                           /// Sorts by view-type name, then concatenates each name with its count.
                           /// "Plan" with 3 followed by "Section" with 12 becomes "Plan3Section12"
                           /// before hashing.
                           /// </summary>
                           public static string ComputeViewTypesHash(List<LogViewTypeDTO> pViewTypeLog)
                           {
                               string combine = string.Empty;
                               foreach (LogViewTypeDTO viewtype in pViewTypeLog.OrderBy(p => p.ViewTypeName))
                               {
                                   combine += viewtype.ViewTypeName.ToString() + viewtype.ViewCt.ToString();
                               }

                               byte[] encodedPassword = Encoding.ASCII.GetBytes(combine);
                               byte[] hash = new MD5CryptoServiceProvider().ComputeHash(encodedPassword);
                               return ToHexString(hash);

                           }
        /// <summary>
        /// Single-record form of ComputeViewTypesHash, using the name followed by the count.
        /// </summary>
        private static string ComputeViewTypeHash(LogViewTypeDTO pViewTypeLog)
        {
            string combine = string.Empty;

                combine += pViewTypeLog.ViewTypeName.ToString() + pViewTypeLog.ViewCt.ToString();


            byte[] encodedPassword = Encoding.ASCII.GetBytes(combine);
            byte[] hash = new MD5CryptoServiceProvider().ComputeHash(encodedPassword);
            return ToHexString(hash);

        }

        #endregion
    }
}
