/*
 * Holds per-user layer form settings in one lazily created instance and stores it as XML in a
 * ".dat" file named after the assembly, inside the folder that Common.getAppDataFolder returns.
 * The first read of Default triggers LoadFromFile. If the file exists, it is deserialized. If it
 * does not, defaults are built and written at once, and a stored Version of 0 is raised to 1 and
 * saved. Callers change properties on that shared instance and call SaveToFile to persist them.
 * The file also holds bool/string converters that round-trip through "true"/"false", and a wrapper
 * exposing the process main window handle as an IWin32Window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Data.Common;
using TELBEZO;

namespace TELBEZO.CIM.LayerBoss
{
	[System.Serializable]
	public partial class UserSettings
	{
		/// <summary>
		/// Stays null until Default is first read. Only LoadFromFile assigns it, and after that
		/// every later read returns the same object without touching the file.
		/// </summary>
		private static UserSettings defaultInstance;

		//form settings and settings panel settings
		private int vers;
		/// <summary>
		/// Each of the four forms has one group: a remember flag, a Point and a Size. The
		/// constructor sets every flag to true and every Point and Size to zero.
		/// </summary>
		private bool rememberExpPos;
		private System.Drawing.Point expLayLstPos;
		private System.Drawing.Size expLayLstSize;
		private bool rememberSetPos;
		private System.Drawing.Point setLayLstPos;
		private System.Drawing.Size setLayLstSize;
		private bool rememberExpDwgLayPos;
		private System.Drawing.Point expDwgLayLstPos;
		private System.Drawing.Size expDwgLayLstSize;
		private bool rememberUpDwgLayPos;
		private System.Drawing.Point updateDwgLayLstPos;
		private System.Drawing.Size updateDwgLayLstSize;

		// Update LayerInfo panel informational settings
		private string drawingPath1;
		/// <summary>
		/// Not set by the constructor, so it stays null unless a loaded file or a caller sets it,
		/// unlike drawingPath1 which starts as an empty string.
		/// </summary>
		private string drawingPath2;
		/// <summary>
		/// These check flags are never set in the constructor, so a fresh instance has all of them
		/// false.
		/// </summary>
		private bool chkDwgStatPath1;
		private bool chkDwgStatPath2;
		private bool chkEntStatPath1;
		private bool chkLtypesPath1;
		private bool chkBackColorPath1;
		private bool chkIncPltStylesPath1;
		/// <summary>
		/// Starts as an empty list. The CheckedLinFiles property hands out this same list object
		/// rather than a copy.
		/// </summary>
		private System.Collections.Generic.List<string> linNames;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor. It runs before the file's
		/// values are applied, so any element missing from the file keeps the default set here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UserSettings()
		{
			// Form Settings
			vers = 1;
			rememberExpPos = true;
			expLayLstPos = new System.Drawing.Point(0, 0);
			expLayLstSize = new System.Drawing.Size(0, 0);
			rememberSetPos = true;
			setLayLstPos = new System.Drawing.Point(0, 0);
			setLayLstSize = new System.Drawing.Size(0, 0);
			rememberExpDwgLayPos = true;
			expDwgLayLstPos = new System.Drawing.Point(0, 0);
			expDwgLayLstSize = new System.Drawing.Size(0, 0);
			rememberUpDwgLayPos = true;
			updateDwgLayLstPos = new System.Drawing.Point(0, 0);
			updateDwgLayLstSize = new System.Drawing.Size(0, 0);

			drawingPath1 = "";
			linNames = new System.Collections.Generic.List<string>();
		}

		internal static UserSettings Default
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Every branch of LoadFromFile assigns defaultInstance, so one call is enough
				// here. If that call's SaveToFile throws after defaults were assigned, the
				// exception leaves this getter, but later reads return the assigned instance
				// without loading again.
				if (defaultInstance == null)
				{
					LoadFromFile();
				}

				return defaultInstance;
			}
		}

		/// <summary>
		/// saves the settings as XML file into AppData directory
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SaveToFile()
		{
			// Uses the same path LoadFromFile reads, so a save is picked up by the next load of a
			// new session.
			string filePath = GetNameAndLocationOfSettingsFile();

			// Removes any earlier file first, so the written file holds only this serialization.
			if (File.Exists(filePath))
			{
				File.Delete(filePath);
			}

			//and write to it
			XmlSerializer xmlWriter = new XmlSerializer(typeof(UserSettings));
			TextWriter wr = new StreamWriter(filePath);

			// XmlSerializer writes the public read/write properties under their property names,
			// not the private fields. Renaming a property therefore changes the element name, and
			// a value stored under the old name is ignored on load, leaving the constructor
			// default.
			xmlWriter.Serialize(wr, this);
			// Closing flushes the buffered XML to disk; until then the file may be empty or
			// partial.
			wr.Close();


		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void LoadFromFile()
		{
			string filePath = GetNameAndLocationOfSettingsFile();

			if (File.Exists(filePath))
			{
				// Any failure while opening or parsing, such as malformed XML or a type mismatch,
				// lands in the catch below.
				try
				{
					XmlSerializer reader = new XmlSerializer(typeof(UserSettings));
					using (System.IO.StreamReader file = new System.IO.StreamReader(filePath))
					{
						defaultInstance = (UserSettings)reader.Deserialize(file);
					}
				}
				catch (Exception ex)
				{
					string msg = ex.Message;
					// The fallback defaults are not written back, so the unreadable file stays on
					// disk until the next SaveToFile replaces it.
					defaultInstance = new UserSettings();
				}
			}
			else
			{
				// With no file present, defaults are written immediately, so the next session
				// deserializes instead of building defaults again.
				defaultInstance = new UserSettings();
				defaultInstance.SaveToFile();
			}

			// Example: a file stored with Version 0 loads, is set to 1 and is saved. Reloading it
			// then reads 1 and skips this save.
			int vers = defaultInstance.Version;
			if (vers == 0)
			{
				defaultInstance.Version = 1;
				defaultInstance.SaveToFile();
			}

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetNameAndLocationOfSettingsFile()
		{
			// Example: if the assembly name is "Tool", the file is "Tool.dat" in that folder. The
			// content is XML despite the extension.
			return System.IO.Path.Combine(Common.getAppDataFolder(), Common.getAssemblyName() + ".dat");
		}
		#region "Properties"

		/// <summary>
		/// Version
		/// </summary>
		public int Version
		{
			// Every property below reads and writes a single backing field with no checks, so a
			// value of any range assigned here is stored and serialized as given.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return vers; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { vers = value; }
		}
		// Form one Export Object Layer properties
		/// <summary>
		/// RememberLastExportObjectLayerFormWindowSizeAndPosition
		/// </summary>
		public bool RememberLastExportObjectLayerFormWindowSizeAndPosition
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return rememberExpPos; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { rememberExpPos = value; }
		}
		/// <summary>
		/// ExportObjectLayerFormWindowPosition
		/// </summary>
		public System.Drawing.Point ExportObjectLayerFormWindowPosition
		{
			// Position and size are stored separately and independently of the remember flag
			// above. Whether the flag is honoured is left to the code that reads these values.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return expLayLstPos; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { expLayLstPos = value; }
		}
		/// <summary>
		/// ExportObjectLayerFormWindowSize
		/// </summary>
		public System.Drawing.Size ExportObjectLayerFormWindowSize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return expLayLstSize; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { expLayLstSize = value; }
		}

		// Form two Set Object Layer properties
		/// <summary>
		/// RememberLastSetObjectLayerFormWindowSizeAndPosition
		/// </summary>
		public bool RememberLastSetObjectLayerFormWindowSizeAndPosition
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return rememberSetPos; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { rememberSetPos = value; }
		}
		/// <summary>
		/// SetObjectLayerFormWindowPosition
		/// </summary>
		public System.Drawing.Point SetObjectLayerFormWindowPosition
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return setLayLstPos; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { setLayLstPos = value; }
		}
		/// <summary>
		/// SetObjectLayerFormWindowSize
		/// </summary>
		public System.Drawing.Size SetObjectLayerFormWindowSize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return setLayLstSize; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { setLayLstSize = value; }
		}

		// Form three Export Drawing Layer properties
		/// <summary>
		/// RememberLastExportDrawingLayerLayerFormWindowSizeAndPosition
		/// </summary>
		public bool RememberLastExportDrawingLayerLayerFormWindowSizeAndPosition
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return rememberExpDwgLayPos; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { rememberExpDwgLayPos = value; }
		}
		/// <summary>
		/// ExportDrawingLayerFormWindowPosition
		/// </summary>
		public System.Drawing.Point ExportDrawingLayerFormWindowPosition
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return expDwgLayLstPos; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { expDwgLayLstPos = value; }
		}
		/// <summary>
		/// ExportDrawingLayerFormWindowSize
		/// </summary>
		public System.Drawing.Size ExportDrawingLayerFormWindowSize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return expDwgLayLstSize; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { expDwgLayLstSize = value; }
		}

		// Form four Update Drawing Layer properties
		/// <summary>
		/// RememberLastUpdateDrawingLayerFormWindowSizeAndPosition
		/// </summary>
		public bool RememberLastUpdateDrawingLayerFormWindowSizeAndPosition
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return rememberUpDwgLayPos; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { rememberUpDwgLayPos = value; }
		}
		/// <summary>
		/// UpdateDrawingLayerFormWindowPosition
		/// </summary>
		public System.Drawing.Point UpdateDrawingLayerFormWindowPosition
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return updateDwgLayLstPos; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { updateDwgLayLstPos = value; }
		}
		/// <summary>
		/// UpdateDrawingLayerFormWindowSize
		/// </summary>
		public System.Drawing.Size UpdateDrawingLayerFormWindowSize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return updateDwgLayLstSize; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { updateDwgLayLstSize = value; }
		}
		// LayerInfo properties
		/// <summary>
		/// DrawingSelectionDefault
		/// </summary>
		public string DrawingSelectionDefault
		{
			// Backed by drawingPath1, which the constructor initializes to an empty string.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return drawingPath1; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { drawingPath1 = value; }
		}
		/// <summary>
		/// DwgFilePath
		/// </summary>
		public string DwgFilePath
		{
			// Backed by drawingPath2, which may be null on a fresh instance.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return drawingPath2; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { drawingPath2 = value; }
		}
		/// <summary>
		/// CurrentDrawingCheck
		/// </summary>
		public bool CurrentDrawingCheck
		{
			// Backed by chkDwgStatPath1. ExternalReferencesCheck uses chkDwgStatPath2, and the
			// field names do not match the property names, so changes must follow this mapping.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return chkDwgStatPath1; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { chkDwgStatPath1 = value; }
		}
		/// <summary>
		/// ExternalReferencesCheck
		/// </summary>
		public bool ExternalReferencesCheck
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return chkDwgStatPath2; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { chkDwgStatPath2 = value; }
		}
		/// <summary>
		/// AdditionalDrawingsCheck
		/// </summary>
		public bool AdditionalDrawingsCheck
		{
			// Backed by chkEntStatPath1.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return chkEntStatPath1; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { chkEntStatPath1 = value; }
		}
		/// <summary>
		/// LinetypeCheck
		/// </summary>
		public bool LinetypeCheck
		{
			// Backed by chkLtypesPath1. The next two properties use chkBackColorPath1 and
			// chkIncPltStylesPath1.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return chkLtypesPath1; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { chkLtypesPath1 = value; }
		}
		/// <summary>
		/// BackgroundColorCheck
		/// </summary>
		public bool BackgroundColorCheck
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return chkBackColorPath1; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { chkBackColorPath1 = value; }
		}
		/// <summary>
		/// IncludePlotStylesCheck
		/// </summary>
		public bool IncludePlotStylesCheck
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return chkIncPltStylesPath1; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { chkIncPltStylesPath1 = value; }
		}
		/// <summary>
		/// CheckedLinFiles
		/// </summary>
		public System.Collections.Generic.List<string> CheckedLinFiles
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Returns the live list, so Add or Remove by a caller changes the shared settings
				// directly, and those changes are written on the next SaveToFile.
				return linNames;
			}
			// Replacing the list with null is accepted. Later readers of CheckedLinFiles then get
			// null.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { linNames = value; }
		}

		#endregion

	}

	partial class Utils
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool TIRBC(string c)
		{
			// Only "true" in any letter case returns true. For example, "TRUE" gives true, while
			// "1", "yes" and "" give false. A null argument throws NullReferenceException, because
			// Equals is called on it.
			if (c.Equals("true", StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string CTTSTG(bool c)
		{
			// Produces lowercase text that TIRBC reads back as the same bool, so a value converted
			// and parsed again keeps its state.
			if (c)
			{
				return "true";
			}
			else
			{
				return "false";
			}
		}

	}

	/// <summary>
	/// Wrapper class to return a handle for the application window.
	/// </summary>
	class WindowHandle : IWin32Window
	{
		private readonly IntPtr _hwnd;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal WindowHandle()
		{
			// Read once at construction, so later changes to the main window are not seen. If the
			// process has no main window, Process reports IntPtr.Zero.
			_hwnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
		}

		/// <summary>
		/// The IWin32Window member; it returns the captured handle, so an instance can be passed
		/// wherever WinForms expects an owner window.
		/// </summary>
		public IntPtr Handle
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _hwnd;
			}
		}
	}
}
