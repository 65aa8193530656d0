/*
 * Writes timestamped text entries to a per-day log file through LoggingFunctions, after finding a
 * folder it can write to. The constructor tries the given path, then a PAL_AMI folder under local
 * application data, builds the logger and deletes logs older than the given number of days.
 * HasPermission is the shared switch: while it is false, AddToLog and CheckLogFileSize return at
 * once. Before each entry is written, the current file is deleted if it has grown past the size
 * limit.
 */
using System;
using Newtonsoft.Json;
using System.IO;
using System.Xml.XPath;
using TELBEZO.Util.LoggingTools;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.CommonSettings
{
	   public class PALLogger
	   {
			 /// <summary>
			 /// Stays null unless the constructor succeeds, so it is only used behind a
			 /// HasPermission check.
			 /// </summary>
			 private LoggingFunctions _logger;
			 private bool _logErrorsOnly;
			 /// <summary>
			 /// Limit in whole megabytes; zero or less turns off the size check.
			 /// </summary>
			 private long _maxLogSizeMb;

			 private bool _hasPermission;
			 public bool HasPermission
			 {
					[MethodImpl(MethodImplOptions.NoInlining)]
					get => _hasPermission;
					[MethodImpl(MethodImplOptions.NoInlining)]
					set => _hasPermission = value;
			 }

			 private string _actualPath;
			 public string ActualPath
			 {
					[MethodImpl(MethodImplOptions.NoInlining)]
					get => _actualPath;
					[MethodImpl(MethodImplOptions.NoInlining)]
					set => _actualPath = value;
			 }

			 [MethodImpl(MethodImplOptions.NoInlining)]
			 public PALLogger(string AuthKey, string path, int days, bool logErrorsOnly)
			 {
					_maxLogSizeMb = 20;
					_hasPermission = true;

					if (string.IsNullOrWhiteSpace(path))
						 path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PAL_AMI");
					HasPermission = CheckFolderPermission(path);
					if (HasPermission)
						 ActualPath = path;
					else
						 ActualPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PAL_AMI");
					// Re-checks the chosen folder; if the fallback also fails, no logger is built
					// and HasPermission stays false.
					HasPermission = CheckFolderPermission(ActualPath);
					if (HasPermission)
					{
						 try
						 {
								var logged = GetLogFileName(ActualPath);
								_logErrorsOnly = logErrorsOnly;

								_logger = new LoggingFunctions(GetApplicationName(), logged,false)
								{
									 DeleteExistingLogFileOnFirstLogEntry = false,
									 AppendNewlineToLogEntries = true,
									 PrependLogEntriesWithDateTimeStamp = true
								};
								DeleteOldLogFiles(ActualPath, days);
						 }
						 catch
						 {
								// A failure while building the logger turns logging off instead of
								// letting the constructor throw.
								HasPermission = false;
						 }
					}
			 }

			 [MethodImpl(MethodImplOptions.NoInlining)]
			 private bool CheckFolderPermission(string path)
			 {
					bool goodPermission = true;
					// Step 1: directory exists, or can be created
					if (!Directory.Exists(path))
					{
						 try
						 {
								// Any error from CreateDirectory marks the folder as unusable.
								Directory.CreateDirectory(path);
						 }
						 catch
						 {
								// Catches the Special Folders security
								goodPermission = false;
						 }
					}
					else // directory exists, permissions okay?
					{
						 try
						 {
								// Writing a throwaway file with a random name proves write access,
								// and DeleteOnClose removes it on dispose.
								using (FileStream fs = File.Create(
											Path.Combine(path, Path.GetRandomFileName()),
											1,
											FileOptions.DeleteOnClose))
								{ }
						 }
						 catch
						 {
								goodPermission = false;
						 }
					}
					return goodPermission;
			 }

			 [MethodImpl(MethodImplOptions.NoInlining)]
			 private string GetLogFileName(string path)
			 {
					string datestr = DateTime.Now.ToString("yyyyMMdd");
					// The eight-digit date is fixed when the constructor runs, so a long-running
					// instance keeps writing to the day it started.
					return $@"{path}\PAL_AMI_log_{datestr}.txt";
			 }

			 [MethodImpl(MethodImplOptions.NoInlining)]
			 private void DeleteOldLogFiles(string path, int days)
			 {
					// Zero or negative days keeps every log file.
					if (days > 0)
					{
						 var di = new DirectoryInfo(path);
						 try
						 {
								var oldLogFiles = di.GetFiles("PAL_AMI_log_*");
								foreach (var fi in oldLogFiles)
								{
									 // With days = 14, a file created more than 14 days before now
									 // is deleted.
									 if (fi.CreationTime < (DateTime.Now - new TimeSpan(days, 0, 0, 0)))
											fi.Delete();
								}
						 }
						 catch { }
					}
			 }

			 [MethodImpl(MethodImplOptions.NoInlining)]
			 private string GetApplicationName()
			 {
					return "TELBEZO PAL_AMI Service";
			 }

			 [MethodImpl(MethodImplOptions.NoInlining)]
			 public void AddToLog(string text, bool isErrorText, bool isDetail)
			 {
					if (!HasPermission)
						 return;

					// In errors-only mode, detail entries are dropped even when flagged as errors.
					if (_logErrorsOnly & isDetail) return;
					if (!String.IsNullOrWhiteSpace(text))
					{
						 CheckLogFileSize();
						 if (isErrorText)
								text = "*** " + text;
						 _logger.AddToLog(text);
					}
			 }

			 [MethodImpl(MethodImplOptions.NoInlining)]
			 private void CheckLogFileSize()
			 {
					if (!HasPermission) return;
					try
					{
						 // Integer division rounds down, so with a limit of 20 the file is only
						 // deleted once it reaches 21 full megabytes.
						 if (_maxLogSizeMb > 0 && File.Exists(_logger.LogFileName) &&
								 new FileInfo(_logger.LogFileName).Length / 1024 / 1024 > _maxLogSizeMb)
								try
								{
									 File.Delete(_logger.LogFileName);
								}
								catch { }
					}
					catch { }
			 }
	   }
}
