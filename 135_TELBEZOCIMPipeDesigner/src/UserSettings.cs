using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.PipeDesigner
{
    /// <summary>
    /// Serialized with XmlSerializer, so only public read/write properties are stored and a public
    /// parameterless constructor is required. Field initializers below are the defaults used when a
    /// property is absent from the file.
    /// </summary>
    [Serializable]
    public class UserSettings
    {
        #region Settings

        static UserSettings _settings;

        internal static UserSettings Settings
        {
            get
            {
                // Lazily loads once; every caller then shares this single instance, and Save on it
                // persists changes for all.
                if (_settings == null)
                    Load();
                return _settings;
            }
        }

        internal void Save()
        {
            string fileName = GetSettingsFileName();
            // The existing file is removed first, so a failure while serializing below can leave
            // no settings file at all.
            if (File.Exists(fileName))
                File.Delete(fileName);

            XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
            // The writer is closed only on success; if Serialize throws, the file handle stays
            // open.
            TextWriter writer = new StreamWriter(fileName);
            serializer.Serialize(writer, this);
            writer.Close();
        }

        static void Load()
        {
            string fileName = GetSettingsFileName();
            if (File.Exists(fileName))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
                    using (TextReader reader = new StreamReader(fileName))
                    {
                        _settings = (UserSettings)serializer.Deserialize(reader);
                    }
                }
                catch (Exception)
                {
                    _settings = new UserSettings();
                }
            }
            else
            {
                _settings = new UserSettings();
                _settings.Save();
            }

            // Runs after every load path, so a file that stored Version as zero is bumped to 1 and
            // rewritten at once. A freshly created instance already has 1 and is not saved twice
            // here.
            if (_settings.Version == 0)
            {
                _settings.Version = 1;
                _settings.Save();
            }
        }

        static string GetSettingsFileName()
        {
            // One file per product name inside the common settings folder, so products sharing the
            // folder keep separate settings.
            return Path.Combine(Common.GetSettingsFolder(), Common.GetProductName() + "UserSettings.xml");
        }

        int _version = 1;
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        bool _rememberLastWindowSizeAndPosition = true;
        /// <summary>
        /// indicates whether to remember last pipe editor window size and position
        /// </summary>
        public bool RememberLastWindowSizeAndPosition
        {
            get { return _rememberLastWindowSizeAndPosition; }
            set { _rememberLastWindowSizeAndPosition = value; }
        }

        Point _mainFormWindowPosition = new Point(0, 0);
        /// <summary>
        /// location of main window
        /// </summary>
        public System.Drawing.Point MainFormWindowPosition
        {
            get { return _mainFormWindowPosition; }
            set { _mainFormWindowPosition = value; }
        }

        Size _mainFormWindowSize = new Size(0, 0);
        /// <summary>
        /// size of main window
        /// </summary>
        public Size MainFormWindowSize
        {
            get { return _mainFormWindowSize; }
            set { _mainFormWindowSize = value; }
        }

        List<string> _columnOrder = new List<string>();
        /// <summary>
        /// order of columns in CIM Pipe Editor window
        /// </summary>
        public List<string> ColumnOrder
        {
            get { return _columnOrder; }
            set { _columnOrder = value; }
        }

        /// <summary>
        /// Left null by default, unlike ColumnOrder; callers must handle a missing list.
        /// </summary>
        List<int> _shownColumns;
        /// <summary>
        /// list of columns displayed in CIM Pipe Editor
        /// </summary>
        public List<int> ShownColumns
        {
            get { return _shownColumns; }
            set { _shownColumns = value; }
        }

        DesignMethod _designMethod;
        public DesignMethod SelectedDesignMethod
        {
            get { return _designMethod; }
            set { _designMethod = value; }
        }

        ConstantMethod _constMethod;
        public ConstantMethod SelectedConstantMethod   
        {
            get { return _constMethod; }
            set { _constMethod = value; }
        }

        /// <summary>
        /// Only this method has an explicit default; the other method enums start at their zero
        /// value.
        /// </summary>
        StructureMethod _structMethod = StructureMethod.StructureSump;
        public StructureMethod SelectedStructureMethod
        {
            get { return _structMethod; }
            set { _structMethod = value; }
        }

        PipeMethod _pipeMethod;
        public PipeMethod SelectedPipeMethod
        {
            get { return _pipeMethod; }
            set { _pipeMethod = value; }
        }

        bool _checkRuleViolations = true;
        /// <summary>
        /// set this to TRUE to apply rule violations control on pipes design
        /// </summary>
        public bool CheckRuleViolations
        {
            get { return _checkRuleViolations; }
            set { _checkRuleViolations = value; }
        }

        decimal _dropConstant = 0.10m;
        /// <summary>
        /// auxiliary variable for Drop design method
        /// </summary>
        public decimal DropConstant
        {
            get { return _dropConstant; }
            set { _dropConstant = value; }
        }

        decimal _factorConstant = 0.80m;
        /// <summary>
        /// auxiliary variable for Drop and Slope methods
        /// </summary>
        public decimal FactorConstant
        {
            get { return _factorConstant; }
            set { _factorConstant = value; }
        }

        /// <summary>
        /// Kept as text, not a number; consumers parse it.
        /// </summary>
        string _precision = "200";
        /// <summary>
        /// precision of angle calculations
        /// </summary>
        public string Precision
        {
            get { return _precision; }
            set { _precision = value; }
        }

        /// <summary>
        /// A stored CoverSettings element replaces this whole object, so these values apply only
        /// when the element is missing.
        /// </summary>
        CoverSettings _coverSettings = new CoverSettings()
        {
            MinCover = 4.0m, // minimum cover depth 
            PipeCenter = true, //  checked default
            PipeInterval = true, // draw at minimal intervals
            Interval = 10, // Interval distance: default 10 meters
        };
        /// <summary>
        /// general structure projection settings
        /// </summary>
        public CoverSettings CoverSettings
        {
            get { return _coverSettings; }
            set { _coverSettings = value; }
        }

        bool _applyRulesOnStructures = false;
        /// <summary>
        /// indicates whether to apply new rules on newly created structures
        /// </summary>
        public bool ApplyRulesOnStructures
        {
            get { return _applyRulesOnStructures; }
            set { _applyRulesOnStructures = value; }
        }

        bool _applyRulesOnPipes = false;
        /// <summary>
        /// indicates whether to apply new rules on newly created pipes
        /// </summary>
        public bool ApplyRulesOnPipes
        {
            get { return _applyRulesOnPipes; }
            set { _applyRulesOnPipes = value; }
        }
        #endregion
    }
}
