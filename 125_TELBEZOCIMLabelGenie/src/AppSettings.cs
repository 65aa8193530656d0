using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.LabelGenie
{
	[Serializable]
	public class AppSettings
	{
		private static AppSettings m_Instance;
		private int m_Version;
		/// <summary>
		/// The version falls back to 1 when the file has no Version element, since the serializer
		/// only sets members it finds.
		/// </summary>
		public AppSettings()
		{
			// We just want to initialize our m_Version to 1 just in case
			// it is not read in from the data file - see Load
			this.m_Version = 1;
		}

		public int Version
		{
			get
			{
				return this.m_Version;
			}
			set
			{
				this.m_Version = value;
			}
		}

		internal static AppSettings Instance
		{
			get
			{
				// The first read loads, or creates, the settings file, so Commands.AddIn must
				// already be set by Initialize.
				if (AppSettings.m_Instance == null)
				{
					AppSettings.Load();
				}

				return AppSettings.m_Instance;
			}
		}

		// Saves the settings file.
		internal void Save()
		{
			string text = AppSettings.GetSettingsFilePath();

			// The old file is removed before writing, so a failed serialize leaves no settings
			// file and the next Load recreates the defaults.
			if (File.Exists(text))
			{
				File.Delete(text);
			}

			var xmlSerializer = new XmlSerializer(typeof(AppSettings));
			TextWriter textWriter = new StreamWriter(text);
			xmlSerializer.Serialize(textWriter, (object)this);
			textWriter.Close();
		}

		// Loads the settings file.
		private static void Load()
		{
			string text = GetSettingsFilePath();

			if (File.Exists(text))
			{
				try
				{
					var xmlSerializer = new XmlSerializer(typeof(AppSettings));
					using (TextReader textReader = new StreamReader(text))
					{
						AppSettings.m_Instance = (AppSettings)xmlSerializer.Deserialize(textReader);
					}
				}
				catch (Exception)
				{
					// A corrupt or unreadable file gives defaults in memory only, and the file on
					// disk is kept until the next Save.
					AppSettings.m_Instance = new AppSettings();
				}
			}
			else
			{
				AppSettings.m_Instance = new AppSettings();  // save the file
				AppSettings.m_Instance.Save();
			}

			// A stored Version of 0 is raised to 1 and written back, so later loads see 1.
			if (AppSettings.m_Instance.Version == 0)
			{
				AppSettings.m_Instance.Version = 1;
				AppSettings.m_Instance.Save();
			}
		}

		// Gets the path to the User Application Settings.
		private static string GetSettingsFilePath()
		{
			return Path.Combine(Commands.AddIn.Environment.ApplicationSettingsFolder, Commands.AddIn.Environment.ApplicationDisplayName + ".xml");
		}
	}
}
