/*
 * Lazily loaded settings singleton persisted as XML next to the add-in assembly. The first
 * Instance access loads that file, or creates and writes a default one if none exists.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	[Serializable]
	public class AppSettings
	{
		private static AppSettings _instance;
		private int _version;

		public AppSettings()
		{
			_version = 1;
		}

		internal static AppSettings Instance
		{
			get
			{
				if (_instance == null)
					Initialize();
				return _instance;
			}
		}

		internal void Save()
		{
			string settingsFile = GetSettingsFile();
			if (File.Exists(settingsFile))
				File.Delete(settingsFile);

			XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
			TextWriter tw = new StreamWriter(settingsFile);
			serializer.Serialize(tw, this);
			tw.Close();
		}

		private static void Initialize()
		{
			string settingsFile = GetSettingsFile();
			if (File.Exists(settingsFile))
			{
				try
				{
					XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
					using (TextReader tr = new StreamReader(settingsFile))
					{
						_instance = (AppSettings)serializer.Deserialize(tr);
					}
				}
				catch (Exception ex)
				{
					// An unreadable file is replaced by defaults in memory but not rewritten, so
					// the bad file stays on disk until Save is called.
					string msg = ex.Message;
					_instance = new AppSettings();
				}
			}
			else
			{
				_instance = new AppSettings();
				_instance.Save();
			}
			// A file that stores Version 0 is bumped to 1 and saved again, while a freshly built
			// instance already gets 1 from the constructor.
			if (_instance.Version == 0)
			{
				_instance.Version = 1;
				_instance.Save();
			}
		}

		private static string GetSettingsFile()
		{
			return Path.Combine(Common.GetAssemblyDir(), Common.GetAssemblyName() + ".xml");
		}

		public int Version
		{
			get { return _version; }
			set { _version = value; }
		}
	}
}
