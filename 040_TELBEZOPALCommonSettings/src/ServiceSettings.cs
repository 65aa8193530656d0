using TELBEZO.PAL.CommonSettings;
using System;
using Newtonsoft.Json;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.CommonSettings
{
	/// <summary>
	/// Loads, converts and saves the service's JSON settings. The settings file always lives in the
	/// shared settings folder, while the queue folder sits under the chosen user folder.
	/// </summary>
	public class ServiceSettings
	{
		public const string DEFAULT_POSTMODE = "Cloud";
		public const string DEFAULT_LOCAL_SVC_VER = "v1";
		public const int DEFAULT_LOGFILE_DAYS = 14;
		public const int DEFAULT_SETTINGS_VER = 1;
		public const string DEFAULT_HOSTNAME = "localhost";

		private const string SETTINGS_FILE_NAME = "ServiceSettings.json";

		private SettingData _currentSettings;

		public static string COMPANY_ID_BEHIND_FIREWALL
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => "EVRATIXPCFTEST";
		}

		public static string CLOUD_SERVICE_DOMAIN
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => SettingsConstants.FirstSettingValue;

		}
		public static string CLOUD_QUEUE_FOLDER
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => SettingsConstants.SecondSettingValue;

		}
		public static string QUEUE_FOLDER
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => SettingsConstants.ThirdSettingValue;
		}


		/// <summary>
		/// Current Settings
		/// </summary>
		public SettingData CurrentSettings 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _currentSettings;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set => _currentSettings = value;

		}

		public string _UserFolder;
		private string _settingsFullFileName;

		/// <summary>
		/// Specify the user folder for storing the settings file
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ServiceSettings(string userFolder)
		{
			_UserFolder = string.Empty;
			_UserFolder = userFolder;
			// The user folder affects only the queue path, not where the settings file is stored.
			SettingsFullFileName = System.IO.Path.Combine(ServiceSettingsFolder, SETTINGS_FILE_NAME);
			LoadSettings(true);
		}

		/// <summary>
		/// set whether to use local roaming or not
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ServiceSettings(bool useRoaming)
		{
			_UserFolder = string.Empty;
			if (useRoaming)
				_UserFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			else
				_UserFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			SettingsFullFileName = Path.Combine(ServiceSettingsFolder, SETTINGS_FILE_NAME);
			LoadSettings(true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ServiceSettings()
		{
			_UserFolder = string.Empty;
			_UserFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			SettingsFullFileName = Path.Combine(ServiceSettingsFolder, SETTINGS_FILE_NAME);
			LoadSettings(false);
		}

		public string ServiceSettingsFolder 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => Common.GetSettingsFolder();
		}

		public string SettingsFullFileName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _settingsFullFileName;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set => _settingsFullFileName = value;
		}

		/// <summary>
		/// Load settings from the PALClientSettings file
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ConvertFromXML()
		{
			bool result = false;
			TELBEZO.PAL.CommonSettings.PALClientSettings ps = new TELBEZO.PAL.CommonSettings.PALClientSettings();
			// When the XML settings can't be loaded, nothing changes and false is returned.
			if (!ps.LoadAppSettings()) return result;
			SettingData sdata = new SettingData()
			{
				CloudServiceURL = "",
				DeleteLogFilesOlderThanDays = ps.DeleteLogFilesOlderThanDays,
				HostName = ps.HostName,
				LocalServiceVer = ps.LocalServiceVer,
				LoggingPath = ps.LoggingPath,
				PostMode = ps.PostMode,
				QueuePath = GetDefaultQueueFolder(),
				SettingsVersion = ps.SettingsVersion,
			};
			CurrentSettings = sdata;
			// Make sure the QueuePath has the right user worked out for local resolution
			CurrentSettings.QueuePath = GetDefaultQueueFolder();

			return true;
		}

		/// <summary>
		/// get the default queue location using the current folder as the user home directory
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetDefaultQueueFolder()
		{
			// Creation failures are ignored, so the returned folder may not exist.
			string folder = Path.Combine(_UserFolder, SettingsConstants.ThirdSettingValue);
			if (!Directory.Exists(folder))
			{
				try
				{
					Directory.CreateDirectory(folder);
				}
				catch { }
			}
			return folder;
		}

		/// <summary>
		/// Main settings interface
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadSettings()
		{
			LoadSettings(false);
		}

		/// <summary>
		/// Load the settings, optionally resetting the queue path to the default queue
		/// </summary>
		/// <param name="useDefaultQueue">true to use the default queue folder</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadSettings(bool useDefaultQueue)
		{
			SettingData settings = null;
			bool keepFile = false;
			try
			{
				// A missing JSON file means an XML conversion is tried first. If there is no XML
				// either, this is treated as a fresh install with only a queue path set.
				if (!File.Exists(SettingsFullFileName))
				{
					// Check the old location, convert if possible
					if (!ConvertFromXML())
					{
						// Nope all new install
						settings = new SettingData()
						{
							QueuePath = GetDefaultQueueFolder(),
						};
					}
					else
						settings = CurrentSettings;
				}
				else
				{
					keepFile = true;
					var filecontents = ReadFileContents(SettingsFullFileName);
					// An empty or blank file leaves settings null, which falls through to the
					// defaults below.
					if (!string.IsNullOrWhiteSpace(filecontents))
						settings = JsonConvert.DeserializeObject<SettingData>(filecontents);
					keepFile = filecontents == null;
				} 
				if (settings == null)
				{
					settings = GetDefaultSettings();
				}
				else
				{
					// The saved queue path only decides between the roaming and local user
					// folders. The folder itself is always rebuilt, so a custom queue location is
					// not kept. A null QueuePath throws here, and the catch below then uses the
					// defaults.
					if (!settings.QueuePath.ToLower().Contains("appdata\\local"))
						_UserFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
					else
						_UserFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					settings.QueuePath = GetDefaultQueueFolder();
				}
			}
			catch
			{
				// Any read or parse failure falls back to the full defaults, including the default
				// log folder.
				settings = GetDefaultSettings();
			}
			if (useDefaultQueue)
			{
				settings.QueuePath = GetDefaultQueueFolder();
			}
			CurrentSettings = settings;

			// An old host address in the saved URL is rewritten to the current host, and the
			// change is saved below.
			if (settings.CloudServiceURL.Contains("//52.175.57.229:81/"))
			{
				settings.CloudServiceURL = settings.CloudServiceURL.Replace("52.175.57.229:81", "www.zensatra-cloud.com");
			}

			// Every load that read the file, or found none, writes the settings back. The first
			// run therefore creates the JSON file, and later loads skip the XML conversion.
			if (!keepFile)
				SaveSettings();
		}

		/// <summary>
		/// Default settings
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private SettingData GetDefaultSettings()
		{
			return new SettingData()
			{
				CloudServiceURL = "",
				DeleteLogFilesOlderThanDays = DEFAULT_LOGFILE_DAYS,
				LocalServiceVer = DEFAULT_LOCAL_SVC_VER,
				PostMode = DEFAULT_POSTMODE,
				QueuePath = GetDefaultQueueFolder(),
				LoggingPath = GetDefaultLogFolder(),
				SettingsVersion = DEFAULT_SETTINGS_VER,
				HostName = DEFAULT_HOSTNAME
			};
		}

		/// <summary>
		/// Save the current settings to the default file
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SaveSettings()
		{
			string file = Path.Combine(ServiceSettingsFolder, SETTINGS_FILE_NAME);
			bool result = false;
			string data = JsonConvert.SerializeObject(CurrentSettings);
			using (var sw = new StreamWriter(file))
			{
				sw.Write(data);
			}
			return result;
		}

		/// <summary>
		/// Read a file full of Json
		/// </summary>
		/// <param name="fullfilename">the file to read</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ReadFileContents(string fullfilename)
		{
			string filecontents = string.Empty;
			try
			{
				// FileShare.ReadWrite lets the file be read while another process still has it
				// open for writing.
				using (var fs = new FileStream(fullfilename,
													FileMode.Open, FileAccess.Read,
													FileShare.ReadWrite))
				{
					if (fs != null)
					{
						using (var sr = new StreamReader(fs))
						{
							if (!sr.EndOfStream)
								filecontents = sr.ReadToEnd();
						}
					}
				}
			}
			catch
			{
				filecontents = null;
			}
			return filecontents;
		}

		/// <summary>
		/// Convert the environment named path of the client to an actual folder
		/// </summary>
		/// <param name="origPath">path that may hold an environment folder name</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetActualFolder(string origPath)
		{
			// Replace the substitution string
			origPath = origPath.ToUpper();
			string findstr = string.Empty;
			string setfolder = string.Empty;
			// Only the first placeholder found is replaced, checked in the order LOCALAPPDATA,
			// APPDATA, PROGRAMDATA. Any later placeholder in the same path stays as text.
			if (origPath.Contains(@"%LOCALAPPDATA%"))
			{
				findstr = @"%LOCALAPPDATA%";
				setfolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			}
			else if (origPath.Contains(@"%APPDATA%"))
			{
				findstr = @"%APPDATA%";
				setfolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			}
			else if (origPath.Contains(@"%PROGRAMDATA%"))
			{
				findstr = @"%PROGRAMDATA%";
				setfolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			}
			else
			{
				findstr = "";
				setfolder = "";
			}
			return (findstr == "" ? origPath : (origPath.Replace(findstr, setfolder)));
		}

		/// <summary>
		/// Simple log file folder, used when no folder is specified in the Client Settings file
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDefaultLogFolder()
		{
			// Logs go in a Logs subfolder of the shared settings folder.
			return Path.Combine(Common.GetSettingsFolder(), "Logs");
		}
	}
}
