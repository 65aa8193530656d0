/*
 * Holds shared static state and helpers: fixed passphrases and guards that check input against
 * them, a lazily created Encryption instance, folder resolution for logs and protected storage,
 * embedded-resource reading, and optional debug logging. DebugLogMessage asks
 * DebugLoggingIsEnabled, which reads a ledger file once and caches the answer, then builds a
 * single file logger on first use. The encryptor, product folder name, enabled flag and logger are
 * static fields filled on first use and reused after that. Most file-system failures are swallowed
 * and fallback values are returned instead.
 */
using TELBEZO.Util.EncryptionTools;
using TELBEZO.Util.LoggingTools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Text;

namespace TELBEZO.Licensing.Client
{
	/// <summary>
	/// Common variables and methods used by all types in this namespace.
	/// </summary>
	partial class Common
	{
		internal static List<string> GoodHashCodeList = null;

		internal static int MaximumNameLength = 14;

		internal static string ApplicationName = "APPLICATION_NAME";

		internal static string ECN5ApplicationName = "ECN5_APPLICATION_NAME";

		internal static Encryption _generalEncryptor = null;

		internal static string _productFolderName = null;

		internal static bool? _debugHistoricWebMethodsEnabled;

		internal static LoggingFunctions LoggingFunctionsObject = null;

		#region General methods

		internal static string CARStyleWebMethodsPassphrase()
		{
			return "<CAR_WEB_METHODS_PASSPHRASE>";
		}

		internal static string ECN5StyleWebMethodsPassphrase()
		{
			return "<ECN5_WEB_METHODS_PASSPHRASE>";
		}

		/// <summary>
		/// Throws when the input is blank, or when the trimmed input differs from the ECN5-style
		/// web-methods passphrase, ignoring case. It returns normally on a match, so callers use it
		/// as a guard.
		/// </summary>
		internal static void VerifyPassphraseForEncryptedWebMethodsStrings(string strInput)
		{
			if (string.IsNullOrEmpty(strInput) || string.IsNullOrEmpty(strInput.Trim()))
			{
				throw new Exception("INVALID_PASSPHRASE_MESSAGE");
			}
			string text = Common.ECN5StyleWebMethodsPassphrase();
			if (strInput.Trim().ToUpperInvariant() != text.ToUpperInvariant())
			{
				throw new Exception("INVALID_PASSPHRASE_MESSAGE");
			}
		}

		internal static string CARSharedSessionPassphrase()
		{
			return "<CAR_SHARED_SESSION_PASSPHRASE>";
		}

		/// <summary>
		/// The same guard, checked against the CAR shared-session passphrase. Only the input is
		/// trimmed, and both sides are upper-cased before they are compared.
		/// </summary>
		internal static void VerifyPassphraseForSharedSessionStrings(string strInput)
		{
			if (string.IsNullOrEmpty(strInput) || string.IsNullOrEmpty(strInput.Trim()))
			{
				throw new Exception("INVALID_PASSPHRASE_MESSAGE");
			}
			string text = Common.CARSharedSessionPassphrase();
			if (strInput.Trim().ToUpperInvariant() != text.ToUpperInvariant())
			{
				throw new Exception("INVALID_PASSPHRASE_MESSAGE");
			}
		}

		internal static string ECN5SharedSessionPassphrase()
		{
			return "<ECN5_SHARED_SESSION_PASSPHRASE>";
		}

		internal static string DebugLogPassphrase()
		{
			return "<DEBUG_LOG_PASSPHRASE>";
		}

		/// <summary>
		/// Creates the Encryption on the first call and returns that same instance on every later
		/// call.
		/// </summary>
		internal static Encryption EncryptionObject()
		{
			if (Common._generalEncryptor == null)
			{
				Common._generalEncryptor = new Encryption("<GENERAL_ENCRYPTION_KEY>");
			}
			return Common._generalEncryptor;
		}

		internal static string BaseLogFolder()
		{
			// Where the machine gives no common documents folder, the shared application data folder is used.
			string commonDocumentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
			string rootFolder = Path.Combine(commonDocumentsFolder.Length > 0 ? Path.GetDirectoryName(commonDocumentsFolder) : Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ROOT_FOLDER_NAME");
			string logFolder = Path.Combine(rootFolder, "LOG_FOLDER_NAME");
			// Creation errors are swallowed here. The existence check below turns any failure into
			// a DirectoryNotFoundException that names the log folder.
			if (!Directory.Exists(rootFolder))
			{
				try
				{
					Directory.CreateDirectory(rootFolder);
				}
				catch
				{
				}
			}
			if (!Directory.Exists(logFolder))
			{
				try
				{
					Directory.CreateDirectory(logFolder);
				}
				catch
				{
				}
			}
			if (!Directory.Exists(logFolder))
			{
				throw new DirectoryNotFoundException("LOG_FOLDER_NOT_FOUND_PREFIX " + logFolder + " LOG_FOLDER_NOT_FOUND_SUFFIX");
			}
			return logFolder;
		}

		internal static string DPAPIStorageLocationFolder()
		{
			string text = "p1tD4T4";
			// The folder name is stored encrypted and is decrypted on each call, then placed under
			// the common application data folder.
			string directoryName = Common.EncryptionObject().Decrypt(text, "<FOLDER_NAME_DECRYPTION_KEY>");
			string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), directoryName);
			DirectoryInfo directoryInfo = null;
			try
			{
				if (!Directory.Exists(folderPath))
				{
					directoryInfo = Directory.CreateDirectory(folderPath);
				}
				else
				{
					directoryInfo = new DirectoryInfo(folderPath);
				}
				// Adds a full-control allow rule that is inherited by child folders and files
				// only, not applied to the folder itself. Any failure to create the folder or
				// change its ACL is ignored, so the path is returned even if the folder does not
				// exist.
				DirectorySecurity directorySecurity = directoryInfo.GetAccessControl();
				directorySecurity.AddAccessRule(new FileSystemAccessRule("ACCESS_RULE_IDENTITY", FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow));
				directoryInfo.SetAccessControl(directorySecurity);
			}
			catch (Exception)
			{
			}
			return folderPath;
		}

		internal static string GetProductFolderName(string folder)
		{
			// The first non-blank value read is cached, so later calls return it whatever folder
			// they pass. While nothing is cached, a missing or unreadable file yields null, and
			// the file is tried again on the next call.
			if (string.IsNullOrWhiteSpace(Common._productFolderName))
			{
				string filePath = Path.Combine(folder, "PRODUCT_FOLDER_NAME_FILE");
				if (File.Exists(filePath))
				{
					try
					{
						Common._productFolderName = File.ReadAllText(filePath).TrimStart().TrimEnd();
					}
					catch
					{
					}
				}
			}
			return Common._productFolderName;
		}

		internal static string GetEmbeddedFileContents(string fileName)
		{
			// The result defaults to the prefixed name, so a resource that is not found returns
			// that name instead of contents. A read error returns an error message, so callers get
			// a string in every case.
			string result = "Resources." + fileName;
			try
			{
				string text = "Client." + fileName;
				Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(text);
				if (manifestResourceStream != null)
				{
					StreamReader streamReader = new StreamReader(manifestResourceStream);
					result = streamReader.ReadToEnd();
					streamReader.Close();
				}
			}
			catch (Exception ex)
			{
				result = "ERROR Reading embedded file: " + ex.Message;
			}
			return result;
		}

		internal static void DebugLogMessage()
		{
			Common.DebugLogMessage(string.Empty, string.Empty, SeverityLevel.Information);
		}

		private static string GetFileNameForDebug()
		{
			return Path.Combine(Common.BaseLogFolder(), "DEBUG_LOG_FILE_NAME");
		}

		internal static void DebugLogMessage(string message, string args, SeverityLevel senLvl)
		{
			// All errors, including failures to find the log folder, are swallowed so that debug
			// logging never interrupts the caller.
			try
			{
				string text = "[{0}]";
				if (!Common.DebugLoggingIsEnabled())
				{
					return;
				}
				StringBuilder stringBuilder = new StringBuilder();
				// A message is followed by the severity name. When only args are given, the
				// severity name is written before them instead.
				if (!string.IsNullOrWhiteSpace(message))
				{
					stringBuilder.Append(message + text + senLvl.ToString() + text);
				}
				if (!string.IsNullOrWhiteSpace(args))
				{
					if (string.IsNullOrWhiteSpace(message))
					{
						stringBuilder.Append(senLvl.ToString() + text);
					}
					stringBuilder.Append(args);
				}
				// The logger is built on the first enabled call and then reused. It clears any
				// existing log file on its first entry and stamps each line with the date and
				// time.
				if (Common.LoggingFunctionsObject == null)
				{
					string fileNameForDebug = Common.GetFileNameForDebug();
					Common.LoggingFunctionsObject = new LoggingFunctions(Common.DebugLogPassphrase(), fileNameForDebug, false);
					Common.LoggingFunctionsObject.LoggingType = LoggingType.File;
					Common.LoggingFunctionsObject.PrependLogEntriesWithDateTimeStamp = true;
					Common.LoggingFunctionsObject.DeleteExistingLogFileOnFirstLogEntry = true;
					Common.LoggingFunctionsObject.OnPermissionsErrorWriteLogFileToUserTempFolder = false;
					Common.LoggingFunctionsObject.AppendNewlineToLogEntries = true;
				}
				Common.LoggingFunctionsObject.AddToLog(stringBuilder.ToString(), false);
			}
			catch (Exception)
			{
			}
		}

		internal static void DeleteDebugLogFile()
		{
			string text = Common.GetFileNameForDebug();
			try
			{
				File.Delete(text);
			}
			catch
			{
			}
		}

		private static string DebugLedgerFilePath()
		{
			return Path.Combine(Common.BaseLogFolder(), "DebugLedger.txt");
		}

		internal static bool DebugLoggingIsEnabled()
		{
			// The answer is computed once per process, so later edits to the ledger take effect
			// only after a restart.
			if (Common._debugHistoricWebMethodsEnabled.HasValue)
			{
				return Common._debugHistoricWebMethodsEnabled.Value;
			}
			bool enabled = false;
			// When no ledger exists, one is seeded from the embedded resource. If that resource is
			// absent, the fallback text is written instead, and it contains no enabling line.
			if (!File.Exists(Common.DebugLedgerFilePath()))
			{
				string contents = Common.GetEmbeddedFileContents("DebugLedger.txt");
				try
				{
					File.WriteAllText(Common.DebugLedgerFilePath(), contents);
				}
				catch
				{
				}
			}
			try
			{
				foreach (string text in File.ReadAllLines(Common.DebugLedgerFilePath()))
				{
					// Logging is on only if some non-comment line, once trimmed, equals the token
					// ignoring case. A read failure leaves logging off, and that result is cached
					// too.
					if (!text.StartsWith("#") && !string.IsNullOrWhiteSpace(text) && text.Trim().Equals("CAR_Login_Logging", StringComparison.InvariantCultureIgnoreCase))
					{
						enabled = true;
						break;
					}
				}
			}
			catch
			{
			}
			Common._debugHistoricWebMethodsEnabled = new bool?(enabled);
			return Common._debugHistoricWebMethodsEnabled.Value;
		}

		#endregion
	}
}
