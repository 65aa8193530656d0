namespace TELBEZO.RET.SpreadsheetLink {
    
    
    [global::System.Serializable]
    public class UserSettings {
        
        private static UserSettings defaultInstance;
        
        private int _Version;

        private bool _RememberLastWindowSizeAndPosition;
        
        private global::System.Drawing.Point _MainFormWindowPosition;
        
        private global::System.Drawing.Size _MainFormWindowSize;
        
        private bool _AskToSaveSettingsBeforeClosing;
        
        private global::System.Drawing.Point _SpreadsheetFormWindowPosition;
        
        private global::System.Drawing.Size _SpreadsheetFormWindowSize;

        private global::System.Collections.Specialized.StringCollection _LastSavedSettingsFilePath;

        private bool _DisplayOverwriteWarningIfWorksheetIsEdited;

        private bool _AutoFocusWindowOnMouseHover;

        private bool _DisplaySortingAndFilteringWarning;

        private bool _DisplayHideShowUnitSymbolWarning;

        private bool _AutoSaveProject;

        public UserSettings() {
            this._Version = 1;
            this._RememberLastWindowSizeAndPosition = true;
            this._MainFormWindowPosition = new global::System.Drawing.Point(0, 0);
            this._MainFormWindowSize = new global::System.Drawing.Size(0, 0);
            this._AskToSaveSettingsBeforeClosing = true;
            this._SpreadsheetFormWindowPosition = new global::System.Drawing.Point(100, 100);
            this._SpreadsheetFormWindowSize = new global::System.Drawing.Size(800, 600);
            _LastSavedSettingsFilePath = new System.Collections.Specialized.StringCollection();
            this._DisplayOverwriteWarningIfWorksheetIsEdited = true;
            _DisplaySortingAndFilteringWarning = true;
            _DisplayHideShowUnitSymbolWarning = true;
            _AutoSaveProject = true;
        }
        
        internal static UserSettings Default {
            get {
                if (defaultInstance == null) {
                    Load();
                }
                return defaultInstance;
            }
        }

        internal void Save() {
            string filePath = UserSettings.GetUserOptionsFilePath();

            // Delete an existing file before saving.
            if (System.IO.File.Exists(filePath)) {
                System.IO.File.Delete(filePath);
            }
            
            // Create a new xml serializer.
            System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(UserSettings));
            System.IO.TextWriter textWriter = new System.IO.StreamWriter(filePath);
            xmlSerializer.Serialize(textWriter, this);
            textWriter.Close();
        }

        private static void Load() {
            string optionsFilePath = UserSettings.GetUserOptionsFilePath();

            // If the file exists, try to load it, else create a new object.
            if (System.IO.File.Exists(optionsFilePath)) {
                try {
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(UserSettings));
                    using (System.IO.TextReader textReader = new System.IO.StreamReader(optionsFilePath)) {
                        defaultInstance = (UserSettings)xmlSerializer.Deserialize(textReader);
                    }
                }
                catch (System.Exception e) {
                    string message = e.Message;

                    // Should never happen, but create a new settings object.
                    defaultInstance = new UserSettings();
                }
            }
            else {
                // Create a new settings object.
                defaultInstance = new UserSettings();

                // Load the old settings values.
                if (Properties.Settings.Default.UpdateRequired) {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpdateRequired = false;
                }
                defaultInstance.RememberLastWindowSizeAndPosition = Properties.Settings.Default.RememberLastWindowSizeAndPosition;
                defaultInstance.MainFormWindowPosition = Properties.Settings.Default.MainFormWindowPosition;
                defaultInstance.MainFormWindowSize = Properties.Settings.Default.MainFormWindowSize;
                defaultInstance.AskToSaveSettingsBeforeClosing = Properties.Settings.Default.AskToSaveSettingsBeforeClosing;
                defaultInstance.SpreadsheetFormWindowPosition = Properties.Settings.Default.SpreadsheetFormWindowPosition;
                defaultInstance.SpreadsheetFormWindowSize = Properties.Settings.Default.SpreadsheetFormWindowSize;
                defaultInstance.LastSavedSettingsFilePath = Properties.Settings.Default.LastSavedSettingsFilePath;
                defaultInstance.DisplayOverwriteWarningIfWorksheetIsEdited = Properties.Settings.Default.DisplayOverwriteWarningIfWorksheetIsEdited;
                defaultInstance.AutoFocusWindowOnMouseHover = Properties.Settings.Default.AutoFocusWindowOnMouseHover;
                defaultInstance.DisplaySortingAndFilteringWarning = Properties.Settings.Default.DisplaySortingAndFilteringWarning;
                defaultInstance.DisplayHideShowUnitSymbolWarning = Properties.Settings.Default.DisplayHideShowUnitSymbolWarning;
                defaultInstance.AutoSaveProject = Properties.Settings.Default.AutoSaveProject;
                defaultInstance.Save();
            }

            // Upgrade the file to a higher version if needed.
            if (defaultInstance.Version == 0) {
                defaultInstance.Version = 1;
                defaultInstance.Save();
            }
        }

        private static string GetUserOptionsFilePath() {
            return System.IO.Path.Combine(Common.GetAddinUserFolder(), Common.GetAddinClassName() + Strings.Decode(@"pLtlJRW7FB2BBz/1fez13Yp5QLuhg1RTWo6f"));
        }

        /// <summary>
        /// Gets or sets the user settings version.
        /// </summary>
        public int Version {
            get {
                return this._Version;
            }
            set {
                this._Version = value;
            }
        }
        
        public bool RememberLastWindowSizeAndPosition {
            get {
                return this._RememberLastWindowSizeAndPosition;
            }
            set {
                this._RememberLastWindowSizeAndPosition = value;
            }
        }
        
        public global::System.Drawing.Point MainFormWindowPosition {
            get {
                return this._MainFormWindowPosition;
            }
            set {
                this._MainFormWindowPosition = value;
            }
        }
        
        public global::System.Drawing.Size MainFormWindowSize {
            get {
                return this._MainFormWindowSize;
            }
            set {
                this._MainFormWindowSize = value;
            }
        }
        
        public bool AskToSaveSettingsBeforeClosing {
            get {
                return this._AskToSaveSettingsBeforeClosing;
            }
            set {
                this._AskToSaveSettingsBeforeClosing = value;
            }
        }
        
        public global::System.Drawing.Point SpreadsheetFormWindowPosition {
            get {
                return this._SpreadsheetFormWindowPosition;
            }
            set {
                this._SpreadsheetFormWindowPosition = value;
            }
        }
        
        public global::System.Drawing.Size SpreadsheetFormWindowSize {
            get {
                return this._SpreadsheetFormWindowSize;
            }
            set {
                this._SpreadsheetFormWindowSize = value;
            }
        }
        
        public global::System.Collections.Specialized.StringCollection LastSavedSettingsFilePath {
            get {
                return this._LastSavedSettingsFilePath;
            }
            set {
                this._LastSavedSettingsFilePath = value;
            }
        }

        public bool DisplayOverwriteWarningIfWorksheetIsEdited {
            get {
                return this._DisplayOverwriteWarningIfWorksheetIsEdited;
            }
            set {
                this._DisplayOverwriteWarningIfWorksheetIsEdited = value;
            }
        }

        public bool AutoFocusWindowOnMouseHover {
            get {
                return this._AutoFocusWindowOnMouseHover;
            }
            set {
                this._AutoFocusWindowOnMouseHover = value;
            }
        }

        public bool DisplaySortingAndFilteringWarning {
            get {
                return this._DisplaySortingAndFilteringWarning;
            }
            set {
                this._DisplaySortingAndFilteringWarning = value;
            }
        }

        public bool DisplayHideShowUnitSymbolWarning {
            get {
                return this._DisplayHideShowUnitSymbolWarning;
            }
            set {
                this._DisplayHideShowUnitSymbolWarning = value;
            }
        }

        public bool AutoSaveProject {
            get {
                return this._AutoSaveProject;
            }
            set {
                this._AutoSaveProject = value;
            }
        }
    }
}
