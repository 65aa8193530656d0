/*
 * Holds the corridor mapper's user preferences and saves them as an XML file: window placement,
 * data grid column widths and the default target-assignment options. GetLastCorridorMapperSettings
 * loads one shared instance on its first call and returns that same object on every later call. If
 * there is no file, defaults are written to disk. If the file cannot be read, defaults are used in
 * memory and the file is not rewritten. SaveCorridorMapperSettings replaces the file with whatever
 * instance it is called on.
 */
#region
using TELBEZO.Client.Shared.Extensions;
using TELBEZO.Products.Data.Shared.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Specialized;
using System.Linq.Expressions;
using TELBEZO.Products.Data.Shared.Models;
using System.Windows.Forms;
using System.IO;
using TELBEZO.CIM.CorridorMapper.User_Controls;
using System.Xml.Serialization;

#endregion

namespace TELBEZO.CIM.CorridorMapper.Classes
{
    /// <summary>
    /// XmlSerializer writes each public read/write property and each public field, using the member
    /// name as the element name. Renaming a member means older files leave that value at its
    /// constructor default.
    /// </summary>
    [Serializable]
    public class UserSettings
    {
        #region  Variables 

        /// <summary>
        /// Stays null until GetLastCorridorMapperSettings first runs. Saving some other instance
        /// does not replace it.
        /// </summary>
        private static UserSettings _currentSettings;

        private int _version;   //version number of settings xml file  
        private bool _rememberLastWindowSizeAndPosition;
        /// <summary>
        /// Window bounds are stored as given, with no range check. They stay 0 until they are set
        /// or loaded.
        /// </summary>
        private int _left;
        private int _top;
        private int _width;
        private int _height;

        /// <summary>
        /// The constructor does not create these, so they are null when no saved widths exist.
        /// </summary>
        public StringCollection DataGridViewSurfaceColumnWidths;
        public StringCollection DataGridViewWidthOffsetColumnWidths;
        public StringCollection DataGridViewSlopeElevationColumnWidths;

        private bool _defaultConfirmTargetsBeforeAssigning;
        /// <summary>
        /// The constructor never sets this, so it defaults to false, unlike the other include
        /// flags.
        /// </summary>
        private bool _defaultXrefLayersIncluded;
        private string _defaultAssignmentMethod;
        private string _defaultTargetToOptionWidthOffset;
        private string _defaultTargetToOptionSlopeElevation;

        private bool _defaultSameSideAsSubassembly;
        private bool _defaultPolylinesIncluded;
        private bool _defaultSurveyFiguresIncluded;
        private bool _defaultProfilesIncluded;
        private bool _defaultFeatureLinesIncluded;
        private bool _defaultAlignmentsIncluded;
        private bool _default3DPolylinesIncluded;
        #endregion

        #region Constructor 
        /// <summary>
        /// XmlSerializer calls this before applying file values, so these are also the values for
        /// any element missing from a file.
        /// </summary>
        public UserSettings()
        {
            Version = 1;
      
            _rememberLastWindowSizeAndPosition = true;

            _defaultConfirmTargetsBeforeAssigning = true;
            _defaultAssignmentMethod = "Width / Offset";
            _defaultTargetToOptionWidthOffset = "Surfaces ∖ Widths";
            _defaultTargetToOptionSlopeElevation = "Surfaces ∖ Widths";

            _defaultSameSideAsSubassembly = true;
            _defaultPolylinesIncluded = true;
            _defaultSurveyFiguresIncluded = true;
            _defaultProfilesIncluded = true;
            _defaultFeatureLinesIncluded = true;
            _defaultAlignmentsIncluded = true;
            _default3DPolylinesIncluded = true;

        }
        #endregion

        #region Save/Read Methods
        /// <summary>
        /// Not locked, so the first call may create or rewrite the settings file. Any I/O exception
        /// from that write reaches the caller.
        /// </summary>
        internal static UserSettings GetLastCorridorMapperSettings()
        {
            if (_currentSettings == null)
                ReadLastCorridorMapperSettings();
            return _currentSettings;
        }
        /// <summary>
        /// The path comes from GetSettingsFullFileName. Any existing file is removed before the new
        /// XML is written.
        /// </summary>
        internal void SaveCorridorMapperSettings()
        {
            string fullFileName = GetSettingsFullFileName();
            if (File.Exists(fullFileName))
                File.Delete(fullFileName);

            XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
            TextWriter textWriter = new StreamWriter(fullFileName);
            serializer.Serialize(textWriter, this);
            textWriter.Close();
        }
        /// <summary>
        /// Only called while _currentSettings is null. Every branch leaves it non-null before the
        /// version check runs.
        /// </summary>
        private static void ReadLastCorridorMapperSettings()
        {
            string fullFileName = GetSettingsFullFileName();
            if (File.Exists(fullFileName))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(CIM.CorridorMapper.Classes.UserSettings));
                    // The reader is closed even if Deserialize fails.
                    using (TextReader textReader = new StreamReader(fullFileName))
                    {
                        _currentSettings = (UserSettings)serializer.Deserialize(textReader);
                    }
                }
                catch (Exception ex)
                {
                    // The message is only kept in this local. The failure is not reported, and the
                    // unreadable file stays on disk until the next save.
                    string sException = ex.Message;
                    _currentSettings = new UserSettings();
                }
            }
            else
            {
                // On first run, defaults are written immediately, so later runs find a file.
                _currentSettings = new UserSettings();
                _currentSettings.SaveCorridorMapperSettings();
            }
            // A file without a Version element already gets 1 from the constructor. Only an
            // explicit <Version>0</Version> reaches this branch; it is raised to 1 and the file is
            // rewritten.
            if (_currentSettings.Version == 0)
            {
                _currentSettings.Version = 1;
                _currentSettings.SaveCorridorMapperSettings();
            }
        }
        /// <summary>
        /// Both the folder and the base name come from Common. The file name is that name with
        /// "Settings.XML" appended.
        /// </summary>
        private static string GetSettingsFullFileName()
        {
            return System.IO.Path.Combine(Common.GetTELBEZOFolderInMyDocuments(),
                                  Common.GetCompany360CorridorMapperName() + "Settings.XML");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Every property below is a plain get/set over its field, with no validation. Each one is
        /// serialized under its own name.
        /// </summary>
        public int Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }
        public bool RememberLastWindowSizeAndPosition
        {
            get
            {
                return _rememberLastWindowSizeAndPosition;
            }
            set
            {
                _rememberLastWindowSizeAndPosition = value;
            }
        }
        public int Left
        {
            get
            {
                return _left;
            }
            set
            {
                _left = value;
            }
        }
        public int Top
        {
            get
            {
                return _top;
            }
            set
            {
                _top = value;
            }
        }
        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }
        public int Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        /// <summary>
        /// When the serializer assigns any of these defaults, they are overwritten by the values in
        /// the loaded file.
        /// </summary>
        public bool DefaultConfirmTargetsBeforeAssigning
        {
            get
            {
                return _defaultConfirmTargetsBeforeAssigning;
            }
            set
            {
                _defaultConfirmTargetsBeforeAssigning = value;
            }
        }
        /// <summary>
        /// Starts false because the constructor leaves _defaultXrefLayersIncluded unset.
        /// </summary>
        public bool DefaultXrefLayersIncluded
        {
            get
            {
                return _defaultXrefLayersIncluded;
            }
            set
            {
                _defaultXrefLayersIncluded = value;
            }
        }     
        /// <summary>
        /// Holds free text with no check against a fixed list. The constructor default is "Width /
        /// Offset".
        /// </summary>
        public string DefaultAssignmentMethod
        {
            get
            {
                return _defaultAssignmentMethod;
            }
            set
            {
                _defaultAssignmentMethod = value;
            }
        }
        public string DefaultTargetToOptionWidthOffset
        {
            get
            {
                return _defaultTargetToOptionWidthOffset;
            }
            set
            {
                _defaultTargetToOptionWidthOffset = value;
            }
        }
        public string DefaultTargetToOptionSlopeElevation
        {
            get
            {
                return _defaultTargetToOptionSlopeElevation;
            }
            set
            {
                _defaultTargetToOptionSlopeElevation = value;
            }
        }

        public bool DefaultSameSideAsSubassembly
        {
            get
            {
                return _defaultSameSideAsSubassembly;
            }
            set
            {
                _defaultSameSideAsSubassembly = value;
            }
        }
        public bool DefaultPolylinesIncluded
        {
            get
            {
                return _defaultPolylinesIncluded;
            }
            set
            {
                _defaultPolylinesIncluded = value;
            }
        }
        public bool DefaultSurveyFiguresIncluded
        {
            get
            {
                return _defaultSurveyFiguresIncluded;
            }
            set
            {
                _defaultSurveyFiguresIncluded = value;
            }
        }
        public bool DefaultProfilesIncluded
        {
            get
            {
                return _defaultProfilesIncluded;
            }
            set
            {
                _defaultProfilesIncluded = value;
            }
        }
        public bool DefaultFeatureLinesIncluded
        {
            get
            {
                return _defaultFeatureLinesIncluded;
            }
            set
            {
                _defaultFeatureLinesIncluded = value;
            }
        }
        public bool DefaultAlignmentsIncluded
        {
            get
            {
                return _defaultAlignmentsIncluded;
            }
            set
            {
                _defaultAlignmentsIncluded = value;
            }
        }
        public bool Default3DPolylinesIncluded
        {
            get
            {
                return _default3DPolylinesIncluded;
            }
            set
            {
                _default3DPolylinesIncluded = value;
            }
        }

        #endregion
    }
}
