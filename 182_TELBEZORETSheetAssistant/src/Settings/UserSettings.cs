/*
 * Keeps one shared set of per-user values (flags, strings, window position, size and coordinates)
 * and stores it as an XML file in the add-in environment's user settings folder. The static
 * Default property builds that instance on first access through Load, which deserializes the file,
 * uses constructor defaults when the file is missing or cannot be read, and rewrites the file when
 * it was missing or held Version 0. Save writes the public read/write properties of an instance to
 * the path from GetSettingsFilePath. Property setters only change memory, so callers must call
 * Save for changes to reach disk.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace TELBEZO.RET.SheetAssistant.Settings
{
    /// <summary>
    /// XmlSerializer needs the public parameterless constructor and the public get/set properties
    /// below; adding a property with both accessors adds a new element to the saved file.
    /// </summary>
    [Serializable]
    public class UserSettings
    {
        /// <summary>
        /// Set only by Load; stays null until Default is first read.
        /// </summary>
        private static UserSettings defaultSettings;

        /// <summary>
        /// Backing fields for the public properties. Only the properties, not these private fields,
        /// are written by XmlSerializer.
        /// </summary>
        private int version;
        private bool rememberLastWindowSizeAndPosition;
        private bool pinViewsOnSheets;
        private string horizontalAlignment;
        private string verticalAlignment;
        private string loadConfigFileName;
        private string searchTextNewSheets;
        private string searchTextSourceSheets;
        private string searchTextTargetSheets;
        private string searchTextLoadConfigViews;
        private string searchTextTargetSheetViews;
        private string selectedSheetsNewSheets;
        private string selectedSheetsTargetSheets;
        private string selectedSheetViewsTargetSheets;
        private string selectedSourceSheetID;

        /// <summary>
        /// Two sets of geometry are kept: integer Point/Size and separate double coordinates. The
        /// constructor leaves the doubles at 0.
        /// </summary>
        private Point mainFormWindowPosition;
        private Size mainFormWindowSize;
        private double left;
        private double top;
        private double width;
        private double height;

        /// <summary>
        /// Gives the defaults for a fresh user. XmlSerializer also runs this before reading a file,
        /// so any element missing from an older file keeps the value assigned here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSettings()
        {
            XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.DNAPHKLAIBFCDJJHHFLCDDBPAHADMANPHBIF();
            // Starting at 1 means a new instance never trips the Version == 0 check in Load.
            version = 1;
            rememberLastWindowSizeAndPosition = true;
            horizontalAlignment = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1016);
            verticalAlignment = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1068);
            // Text and selection fields start empty rather than null, so readers can use them
            // without a null check.
            loadConfigFileName = "";
            searchTextNewSheets = "";
            searchTextSourceSheets = "";
            searchTextTargetSheets = "";
            searchTextLoadConfigViews = "";
            searchTextTargetSheetViews = "";
            selectedSheetsNewSheets = "";
            selectedSheetsTargetSheets = "";
            selectedSheetViewsTargetSheets = "";
            selectedSourceSheetID = "";
            // Zero position and size are placeholders until the window geometry is first stored.
            mainFormWindowPosition = new Point(0, 0);
            mainFormWindowSize = new Size(0, 0);
        }
        
        /// <summary>
        /// Lazy accessor: the first read runs Load, which assigns defaultSettings on each of its
        /// branches; later reads return the same instance.
        /// </summary>
        internal static UserSettings Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (defaultSettings == null)
                {
                    Load();
                }

                return defaultSettings;
            }
        }

        /// <summary>
        /// Serializes this instance, which may differ from Default, to the one shared settings
        /// path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Save()
        {
            var fullPath = GetSettingsFilePath();

            // The existing file is removed before a new one is created at the same path, so the
            // written XML fully replaces the old content.
            if (File.Exists(fullPath))
                File.Delete(fullPath);

            // The serializer works from the UserSettings type, so every public read/write property
            // is written as its own element.
            var serializer = new XmlSerializer(typeof(UserSettings));
            TextWriter textWriter = new StreamWriter(fullPath);
            serializer.Serialize(textWriter, this);
            textWriter.Close();
        }

        /// <summary>
        /// Fills defaultSettings from disk or from defaults. It is reached only through Default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Load()
        {
            var fullPath = GetSettingsFilePath();

            // An existing file is read but not rewritten unless its version is 0; a missing file
            // is created at once with default values.
            if (File.Exists(fullPath))
            {
                try
                {
                    var deserializer = new XmlSerializer(typeof(UserSettings));
                    using (TextReader textReader = new StreamReader(fullPath))
                    {
                        defaultSettings = (UserSettings)deserializer.Deserialize(textReader);
                        textReader.Close();
                    }
                }
                catch (Exception ex)
                {
                    // On any read or parse failure the in-memory instance reverts to defaults; the
                    // file on disk is left as it was because the new instance has Version 1.
                    var errorMessage = ex.Message;
                    defaultSettings = new UserSettings();
                }
            }
            else
            {
                // First run for this user: defaults are created and saved at once, so later loads
                // find a file.
                defaultSettings = new UserSettings();

                defaultSettings.Save();
            }

            // A stored Version of 0 can only come from the file itself, since the constructor sets
            // 1; such a file is bumped to 1 and saved right away.
            if (defaultSettings.Version == 0)
            {
                defaultSettings.Version = 1;

                defaultSettings.Save();
            }
        }

        /// <summary>
        /// Builds the file path from the add-in environment each time it is called, so Save and
        /// Load always target the same location for a given environment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetSettingsFilePath()
        {
            // Folder and display name come from the same add-in environment; the file name is the
            // display name followed by a fixed suffix.
            return Path.Combine(((TELBEZO.Wpf.Shared.AddIn)App.NFOJENILIOPEIHHKNDGHGMBAMBLAAOMGOGCH()).Environment.UserSettingsFolder,
               ((TELBEZO.Wpf.Shared.AddIn)App.NFOJENILIOPEIHHKNDGHGMBAMBLAAOMGOGCH()).Environment.ApplicationDisplayName + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4792));
        }

        public int Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => version;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => version = value;
        }

        public bool RememberLastWindowSizeAndPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => rememberLastWindowSizeAndPosition;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => rememberLastWindowSizeAndPosition = value;
        }

        public bool PinViewsOnSheets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => pinViewsOnSheets;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => pinViewsOnSheets = value;
        }

        public string HorizontalAlignment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => horizontalAlignment;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => horizontalAlignment = value;
        }

        public string VerticalAlignment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => verticalAlignment;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => verticalAlignment = value;
        }

        public string LoadConfigFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => loadConfigFileName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => loadConfigFileName = value;
        }

        public string SearchTextNewSheets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => searchTextNewSheets;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => searchTextNewSheets = value;
        }
        public string SearchTextSourceSheets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => searchTextSourceSheets;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => searchTextSourceSheets = value;
        }

        public string SearchTextTargetSheets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => searchTextTargetSheets;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => searchTextTargetSheets = value;
        }

        public string SearchTextLoadConfigViews
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => searchTextLoadConfigViews;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => searchTextLoadConfigViews = value;
        }

        public string SearchTextTargetSheetViews
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => searchTextTargetSheetViews;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => searchTextTargetSheetViews = value;
        }

        public string SelectedSheetsNewSheets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => selectedSheetsNewSheets;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => selectedSheetsNewSheets = value;
        }
        public string SelectedSheetsTargetSheets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => selectedSheetsTargetSheets;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => selectedSheetsTargetSheets = value;
        }

        public string SelectedSheetViewsTargetSheets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => selectedSheetViewsTargetSheets;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => selectedSheetViewsTargetSheets = value;
        }

        public string SelectedSourceSheetID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => selectedSourceSheetID;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => selectedSourceSheetID = value;
        }

        /// <summary>
        /// Stored as a System.Drawing Point, which XmlSerializer writes as X and Y elements.
        /// </summary>
        public Point MainFormWindowPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => mainFormWindowPosition;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => mainFormWindowPosition = value;
        }

        public Size MainFormWindowSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => mainFormWindowSize;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => mainFormWindowSize = value;
        }
        /// <summary>
        /// Double-valued geometry kept apart from MainFormWindowPosition and MainFormWindowSize;
        /// nothing here keeps the two sets in step.
        /// </summary>
        public double Left
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => left;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => left = value;
        }
        public double Top
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => top;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => top = value;
        }
        public double Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => width;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => width = value;
        }
        public double Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => height;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => height = value;
        }
    }
}
