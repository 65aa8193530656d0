/*
 * Holds per-user window and selection state as one process-wide UserSettings object, persisted as
 * XML in the add-in's user settings folder. Default loads it lazily on first access. An existing
 * file is deserialized, a file that throws while reading yields constructor defaults, and a
 * missing file is created from those defaults. A stored version of 0 is then raised to 1 and
 * saved. Callers change properties on the shared instance and must call Save for a change to reach
 * disk, since setters only assign fields. Each public read/write property becomes one XML element.
 */
using System.Runtime.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.RET.SheetAssistant.Settings {
	[System.Serializable()]
	public class UserSettings {
		
		/// <summary>
		/// One instance for the whole process: every Default caller gets the same object, so an
		/// unsaved change made by one caller is visible to all others.
		/// </summary>
		private static UserSettings _instance;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int _version;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _rememberLastWindowSizeAndPosition;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _pinViewsOnSheets;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _horizontalAlignment;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _verticalAlignment;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _loadConfigFileName;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _searchTextNewSheets;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _searchTextSourceSheets;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _searchTextTargetSheets;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _searchTextLoadConfigViews;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _searchTextTargetSheetViews;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _selectedSheetsNewSheets;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _selectedSheetsTargetSheets;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _selectedSheetViewsTargetSheets;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _selectedSourceSheetID;
		
		/// <summary>
		/// Kept alongside Left, Top, Width and Height; the two sets of geometry are independent
		/// fields and nothing in this class keeps them in step.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.Drawing.Point _mainFormWindowPosition;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.Drawing.Size _mainFormWindowSize;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private double _left;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private double _top;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private double _width;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private double _height;
		
		/// <summary>
		/// These values are what a user gets when there is no settings file or it cannot be read.
		/// XmlSerializer creates the object through this constructor and then sets only the
		/// elements it finds, so a file lacking, say, PinViewsOnSheets keeps false from here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UserSettings() {
			this._version = 1;
			this._rememberLastWindowSizeAndPosition = true;
			this._pinViewsOnSheets = false;
			// Stored as free text; nothing in this class checks that the alignment names are
			// values a reader of the setting will accept.
			this._horizontalAlignment = "Inside";
			this._verticalAlignment = "Inside";
			// Text settings start as empty strings rather than null, but a setter or a
			// deserialized file can still put null in them, because the setters do not guard
			// against it.
			this._loadConfigFileName = "";
			this._searchTextNewSheets = "";
			this._searchTextSourceSheets = "";
			this._searchTextTargetSheets = "";
			this._searchTextLoadConfigViews = "";
			this._searchTextTargetSheetViews = "";
			this._selectedSheetsNewSheets = "";
			this._selectedSheetsTargetSheets = "";
			this._selectedSheetViewsTargetSheets = "";
			this._selectedSourceSheetID = "";
			// All window geometry starts at zero, so a fresh instance cannot be told apart from
			// one whose saved geometry really was zero.
			this._mainFormWindowPosition = new Point(0, 0);
			this._mainFormWindowSize = new System.Drawing.Size(0, 0);
			this._left = 0d;
			this._top = 0d;
			this._width = 0d;
			this._height = 0d;
		}
		
		internal static UserSettings Default {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				if ((UserSettings._instance == null)) {
					
					// Only the first access touches the disk; LoadSettings assigns _instance on
					// each of its branches, and an exception from the path lookup or the initial
					// Save propagates out of this getter.
					LoadSettings();
				}
				return UserSettings._instance;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Save() {
			
			string xmllocation = GetSettingsFilePath();
			
			if (File.Exists(xmllocation)) {
				File.Delete(xmllocation);
			}
			// The whole object is written, so saving after changing one property also persists
			// every other current value of the shared instance.
			XmlSerializer writer = new XmlSerializer(typeof(UserSettings));
			TextWriter FileStream = new StreamWriter(xmllocation);
			writer.Serialize(FileStream, this);
			FileStream.Close();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void LoadSettings() {
			
			string xmllocation = GetSettingsFilePath();
			
			if (File.Exists(xmllocation)) {
				try {
					
					// A file whose root element or contents do not match UserSettings throws here
					// and falls through to the catch below.
					XmlSerializer reader = new XmlSerializer(typeof(UserSettings));
					using (TextReader FileStream = new StreamReader(xmllocation)) {
						_instance = ((UserSettings)(reader.Deserialize(FileStream)));
						FileStream.Close();
					}
				}
				catch (System.Exception ex) {
					
					string msg = ex.Message;
					// The defaults are not written here, so the unreadable file stays on disk
					// until the next Save overwrites it.
					_instance = new UserSettings();
				}
			}
			else {
				_instance = new UserSettings();
				// Writing the defaults on first run means later loads take the deserialize branch.
				_instance.Save();
			}

			// perform other updates
			switch (_instance.Version) {
				// Deserialization starts from the constructor value 1, so only a file that
				// explicitly stores 0 reaches this case; any other number, such as 2, matches no
				// case and is kept as read.
				case 0:
					_instance.Version = 1;
					_instance.Save();
					break;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetSettingsFilePath() {
			// For an ApplicationDisplayName of Demo, the file is Demo_UserSettings.xml inside
			// UserSettingsFolder. AppSettings builds its path from a different folder property, so
			// the two files never collide.
			string xmllocation = Path.Combine(((TELBEZO.Wpf.Shared.AddIn)(App.AddIn)).Environment.UserSettingsFolder, ((TELBEZO.Wpf.Shared.AddIn)(App.AddIn)).Environment.ApplicationDisplayName + "_UserSettings.xml");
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
		
		/// <summary>
		/// Defaults to true; like every property here, the setter only assigns the field and does
		/// not trigger a save.
		/// </summary>
		public bool RememberLastWindowSizeAndPosition {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._rememberLastWindowSizeAndPosition;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._rememberLastWindowSizeAndPosition = value;
			}
		}
		
		/// <summary>
		/// Defaults to false, so a missing file or a missing element leaves this off.
		/// </summary>
		public bool PinViewsOnSheets {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._pinViewsOnSheets;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._pinViewsOnSheets = value;
			}
		}
		
		public string HorizontalAlignment {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._horizontalAlignment;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._horizontalAlignment = value;
			}
		}
		
		public string VerticalAlignment {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._verticalAlignment;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._verticalAlignment = value;
			}
		}
		
		/// <summary>
		/// Empty after construction; no check is made that the name points to an existing file,
		/// either when it is set or when it is loaded.
		/// </summary>
		public string LoadConfigFileName {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._loadConfigFileName;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._loadConfigFileName = value;
			}
		}
		
		/// <summary>
		/// The five search texts are independent strings, each empty by default and saved exactly
		/// as last assigned.
		/// </summary>
		public string SearchTextNewSheets {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._searchTextNewSheets;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._searchTextNewSheets = value;
			}
		}
		
		public string SearchTextSourceSheets {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._searchTextSourceSheets;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._searchTextSourceSheets = value;
			}
		}
		
		public string SearchTextTargetSheets {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._searchTextTargetSheets;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._searchTextTargetSheets = value;
			}
		}
		
		public string SearchTextLoadConfigViews {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._searchTextLoadConfigViews;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._searchTextLoadConfigViews = value;
			}
		}
		
		public string SearchTextTargetSheetViews {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._searchTextTargetSheetViews;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._searchTextTargetSheetViews = value;
			}
		}
		
		/// <summary>
		/// Each selection is held as one string; any structure inside it, such as separators
		/// between several items, is left to whoever sets and reads it.
		/// </summary>
		public string SelectedSheetsNewSheets {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._selectedSheetsNewSheets;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._selectedSheetsNewSheets = value;
			}
		}
		
		public string SelectedSheetsTargetSheets {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._selectedSheetsTargetSheets;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._selectedSheetsTargetSheets = value;
			}
		}
		
		public string SelectedSheetViewsTargetSheets {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._selectedSheetViewsTargetSheets;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._selectedSheetViewsTargetSheets = value;
			}
		}
		
		/// <summary>
		/// Kept as a string, so no conversion or lookup of the identifier happens in this class.
		/// </summary>
		public string SelectedSourceSheetID {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._selectedSourceSheetID;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._selectedSourceSheetID = value;
			}
		}
		
		/// <summary>
		/// XmlSerializer writes a Point through its public X and Y, and a Size through Width and
		/// Height, so both round-trip as integer pairs.
		/// </summary>
		public System.Drawing.Point MainFormWindowPosition {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._mainFormWindowPosition;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._mainFormWindowPosition = value;
			}
		}
		
		public System.Drawing.Size MainFormWindowSize {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._mainFormWindowSize;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._mainFormWindowSize = value;
			}
		}
		
		/// <summary>
		/// Left, Top, Width and Height are doubles with no range checks; negative or zero values
		/// are stored and reloaded as given.
		/// </summary>
		public double Left {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._left;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._left = value;
			}
		}
		
		public double Top {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._top;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._top = value;
			}
		}
		
		/// <summary>
		/// Separate from MainFormWindowSize.Width; setting one does not change the other.
		/// </summary>
		public double Width {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._width;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._width = value;
			}
		}
		
		public double Height {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this._height;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this._height = value;
			}
		}
	}
}
