/*
 * Keeps one process-wide AppSettings object, read from and written to an XML file in the add-in's
 * application settings folder, and caches one suite settings data access object. The Default
 * getter loads on first use. An existing file is deserialized. A file that fails to read is
 * replaced in memory by constructor defaults. A missing file is created from those defaults. A
 * stored version of 0 is then raised to 1 and saved.
 */
using System.Runtime.CompilerServices;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace TELBEZO.RET.SheetAssistant.Settings {
	[System.Serializable()]
	public class AppSettings {
		
		/// <summary>
		/// Shared by every caller of Default; null until the first access runs LoadSettings, and
		/// never cleared afterwards.
		/// </summary>
		private static AppSettings _instance;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int _version;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AppSettings() {
			this._version = 1;
		}
		
		internal static AppSettings Default {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				if ((AppSettings._instance == null)) {
					
					LoadSettings();
				}
				return AppSettings._instance;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Save() {
			
			string xmllocation = GetSettingsFilePath();
			
			if (File.Exists(xmllocation)) {
				File.Delete(xmllocation);
			}
			// XmlSerializer writes only public read/write properties, so the file holds just
			// Version; the private field is reached through that property.
			XmlSerializer writer = new XmlSerializer(typeof(AppSettings));
			TextWriter FileStream = new StreamWriter(xmllocation);
			writer.Serialize(FileStream, this);
			FileStream.Close();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void LoadSettings() {
			
			string xmllocation = GetSettingsFilePath();
			
			if (File.Exists(xmllocation)) {
				try {
					
					XmlSerializer reader = new XmlSerializer(typeof(AppSettings));
					using (TextReader FileStream = new StreamReader(xmllocation)) {
						_instance = ((AppSettings)(reader.Deserialize(FileStream)));
						FileStream.Close();
					}
				}
				catch (System.Exception ex) {
					
					string msg = ex.Message;
					// A file that fails to deserialize stays on disk unchanged; these defaults
					// exist only in memory until Save is called.
					_instance = new AppSettings();
				}
			}
			else {
				_instance = new AppSettings();
				_instance.Save();
			}
			
			// perform other updates
			switch (_instance.Version) {
				// The serializer builds the object through the parameterless constructor, so a
				// file with no Version element still reads as 1; only an explicit 0 reaches this
				// upgrade.
				case 0:
					_instance.Version = 1;
					_instance.Save();
					break;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetSettingsFilePath() {
			string xmllocation = Path.Combine(((TELBEZO.Wpf.Shared.AddIn)(App.AddIn)).Environment.ApplicationSettingsFolder, ((TELBEZO.Wpf.Shared.AddIn)(App.AddIn)).Environment.ApplicationDisplayName + "_AppSettings.xml");
			return xmllocation;
		}
		
		public int Version {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._version;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._version = value;
			}
		}
	}
}
namespace TELBEZO.RET.SheetAssistant.Settings {
	internal class SuiteSettings
	{
		
		internal static SuiteSettingsDAL.SuiteSettingsDAL _suiteSettingsDal;
		
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static SuiteSettingsDAL.SuiteSettingsDAL GetSuiteSettingsDal()
		{
			if ((SuiteSettings._suiteSettingsDal == null))
			{
				
				// Created once from the application name and the folder holding the executing
				// assembly, then returned from the static field on every later call.
				SuiteSettings._suiteSettingsDal = new SuiteSettingsDAL.SuiteSettingsDAL(((Wpf.Shared.AddIn)(App.AddIn)).Environment.ApplicationName, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
			}
			return SuiteSettings._suiteSettingsDal;
		}
	}
}
