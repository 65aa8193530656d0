/*
 * Stores per-user add-in preferences as an XML file in the add-in's user settings folder and keeps
 * one shared instance in a static field. Callers reach that instance through Default. Default
 * loads it on first use, and on every access it may move a template folder from an old location,
 * fill in an empty TemplatePath and create the template directory. Load reads the file with
 * XmlSerializer, falls back to a fresh default instance when reading fails, writes defaults when
 * no file exists, and raises a stored version of 0 to 1. Save rewrites the whole file from the
 * current public read-write properties.
 */
#region Namespaces

using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.C3D.Shared2021;

#endregion Namespaces

namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// XmlSerializer writes and reads the public read-write properties below, so the private m_
    /// fields reach the file only through those properties and under the property names.
    /// </summary>
    [Serializable]
    public class UserSettings
    {
        /// <summary>
        /// Holds the shared instance and stays null until Default is first read; every path through
        /// Load assigns it.
        /// </summary>
        private static UserSettings m_UserSettings;
        private int m_version;
        private bool m_rememberLastWindowSizeAndPosition;
        private double m_left;
        private double m_top;
        private double m_width;
        private double m_height;
        private Measurement m_measurement;
        private string m_templatePath;
        private string m_currentTemplate;
        private double m_sampleInterval;
        private double m_rangeInterval;
        private RangeType m_rangeType;
        private List<DepthRange> m_depthRangeSettings;
        private string m_precision;
        private string m_rounding;
        private string m_digitalGroup;
        private PipePlannerTemplate m_pipePlannerTemplate;
        private List<PropertyGroupExpanderState> m_allTabPropertyGroupExpanderState;
        private List<PropertyGroupExpanderState> m_structureTabPropertyGroupExpanderState;
        private List<PropertyGroupExpanderState> m_pipeTabPropertyGroupExpanderState;
        private CatchmentPropSettings m_catchmentPropSettings;
        private List<PropertyGroupExpanderState> m_pressureAllTabPropertyGroupExpanderState;
        private List<PropertyGroupExpanderState> m_fittingTabPropertyGroupExpanderState;
        private List<PropertyGroupExpanderState> m_pressurePipeTabPropertyGroupExpanderState;
        private List<PropertyGroupExpanderState> m_appurtenaceTabPropertyGroupExpanderState;
        private bool m_rememberLastPPImportFormWindowSizeAndPosition;
        private double m_ppImportFormLeft;
        private double m_ppImportFormTop;
        private double m_ppImportFormWidth;
        private double m_ppImportFormHeight;

        /// <summary>
        /// XmlSerializer also runs this constructor before applying stored values, so the defaults
        /// set here are kept for any element missing from an existing file. Left, Top, Width,
        /// Height and the import form bounds start at 0, the enum fields at their zero value, and
        /// CurrentTemplate and PipePlannerSettings at null.
        /// </summary>
        public UserSettings()
        {
            m_version = 1;
            m_rememberLastWindowSizeAndPosition = true;
            // Needs the add-in to be available, and the cast throws if Commands.GetAddIn returns
            // another type.
            m_templatePath = ((AddIn)Commands.GetAddIn()).Environment.UserSettingsFolder;
            m_sampleInterval = 10.0;
            m_rangeInterval = 10.0;
            m_depthRangeSettings = new List<DepthRange>();
            // Keeps the digit count as a string, so a culture whose number format uses 2 decimal
            // digits gives "2".
            m_precision = Config.DefaultCultureInfo.NumberFormat.NumberDecimalDigits.ToString();
            m_rounding = Config.RoundingMedian;
            m_digitalGroup = Config.NoSeparator;
            m_allTabPropertyGroupExpanderState = new List<PropertyGroupExpanderState>();
            m_structureTabPropertyGroupExpanderState = new List<PropertyGroupExpanderState>();
            m_pipeTabPropertyGroupExpanderState = new List<PropertyGroupExpanderState>();
            m_catchmentPropSettings = CatchmentPropSettings.SeperateProp;
            m_pressureAllTabPropertyGroupExpanderState = new List<PropertyGroupExpanderState>();
            m_fittingTabPropertyGroupExpanderState = new List<PropertyGroupExpanderState>();
            m_pressurePipeTabPropertyGroupExpanderState = new List<PropertyGroupExpanderState>();
            m_appurtenaceTabPropertyGroupExpanderState = new List<PropertyGroupExpanderState>();
            m_rememberLastPPImportFormWindowSizeAndPosition = true;
        }

        /// <summary>
        /// Each read repeats the folder checks below, not only the first one, and changes made here
        /// stay in memory until something calls Save.
        /// </summary>
        internal static UserSettings Default
        {
            get
            {
                if (m_UserSettings == null)
                {
                    Load();
                }
                // The two paths both sit under the roaming application data folder and differ only
                // in the display-name segment, Config.AppDisplayName versus
                // Config.AppDisplayName3.
                var oldTemplatePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Config.AppDisplayName, Config.ApplicationData);
                var newTemplatePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Config.AppDisplayName3, Config.ApplicationData);
                // Moves the old folder only when the new one is missing and the old one exists. If
                // the move fails, both folders stay as they were, and the new path may still be
                // missing until CreateDirectory below.
                if (!Directory.Exists(newTemplatePath) && Directory.Exists(oldTemplatePath))
                {
                    try
                    {
                        Directory.Move(oldTemplatePath, newTemplatePath);
                    }
                    catch
                    {
                        // ignored
                    }
                }

                // Replaces a null or empty stored path with the new location. A non-empty stored
                // path, including one pointing elsewhere, is kept.
                m_UserSettings.TemplatePath = string.IsNullOrEmpty(m_UserSettings.TemplatePath) ? newTemplatePath : m_UserSettings.TemplatePath;
                if (!Directory.Exists(m_UserSettings.TemplatePath))
                {
                    try
                    {
                        Directory.CreateDirectory(m_UserSettings.TemplatePath);
                    }
                    catch
                    {
                        // After a failed create, this falls back to the new location without
                        // checking that it exists.
                        m_UserSettings.TemplatePath = newTemplatePath;
                    }
                }

                return m_UserSettings;
            }
        }

        /// <summary>
        /// Deletes any existing file first so that the serialized output fully replaces the old
        /// content.
        /// </summary>
        internal void Save()
        {
            var filePath = GetSettingPath();
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            var serializer = new XmlSerializer(typeof(UserSettings));
            // StreamWriter creates the file at the path from GetSettingPath, so the user settings
            // folder must already exist for this to succeed.
            TextWriter writer = new StreamWriter(filePath);
            serializer.Serialize(writer, this);
            writer.Close();
        }

        /// <summary>
        /// Loads only when Default finds no instance, and leaves m_UserSettings non-null on every
        /// path so that Default can dereference it.
        /// </summary>
        private static void Load()
        {
            var filePath = GetSettingPath();
            if (File.Exists(filePath))
            {
                try
                {
                    var serializer = new XmlSerializer(typeof(UserSettings));
                    using (TextReader reader = new StreamReader(filePath))
                    {
                        m_UserSettings = (UserSettings)serializer.Deserialize(reader);
                    }
                }
                catch (Exception exception)
                {
                    var exceptionErrormsg = exception.Message;
                    // Any read or parse failure falls back to defaults without saving them, so the
                    // unreadable file stays on disk until the next Save overwrites it.
                    m_UserSettings = new UserSettings();
                }
            }
            else
            {
                // On first run the defaults are written to disk at once, so the next Load finds a
                // file.
                m_UserSettings = new UserSettings();
                m_UserSettings.Save();
            }

            // Because the constructor sets Version to 1 and an absent element keeps that value,
            // this case arises only from a file that explicitly stores 0.
            if (m_UserSettings.Version == 0)
            {
                m_UserSettings.Version = 1;
                m_UserSettings.Save();
            }
        }

        /// <summary>
        /// The file is named after the add-in's ApplicationDisplayName plus ".xml" and placed in
        /// the add-in's user settings folder, the same folder the constructor uses as the initial
        /// TemplatePath.
        /// </summary>
        private static string GetSettingPath()
        {
            return Path.Combine(((AddIn)Commands.GetAddIn()).Environment.UserSettingsFolder,
                ((AddIn)Commands.GetAddIn()).Environment.ApplicationDisplayName + ".xml");
        }

        /// <summary>
        /// Read by Load to detect a stored 0; it starts at 1.
        /// </summary>
        public int Version
        {
            get => m_version;
            set => m_version = value;
        }

        /// <summary>
        /// Starts true; Left, Top, Width and Height below hold the bounds saved with it.
        /// </summary>
        public bool RememberLastWindowSizeAndPosition
        {
            get => m_rememberLastWindowSizeAndPosition;
            set => m_rememberLastWindowSizeAndPosition = value;
        }

        public double Left
        {
            get => m_left;
            set => m_left = value;
        }

        public double Top
        {
            get => m_top;
            set => m_top = value;
        }

        public double Width
        {
            get => m_width;
            set => m_width = value;
        }

        public double Height
        {
            get => m_height;
            set => m_height = value;
        }

        public Measurement Measurement
        {
            get => m_measurement;
            set => m_measurement = value;
        }

        /// <summary>
        /// Default may rewrite this on each access when it is empty or when its directory cannot be
        /// created.
        /// </summary>
        public string TemplatePath
        {
            get => m_templatePath;
            set => m_templatePath = value;
        }

        public string CurrentTemplate
        {
            get => m_currentTemplate;
            set => m_currentTemplate = value;
        }

        public double SampleInterval
        {
            get => m_sampleInterval;
            set => m_sampleInterval = value;
        }

        public double RangeInterval
        {
            get => m_rangeInterval;
            set => m_rangeInterval = value;
        }

        public RangeType RangeType
        {
            get => m_rangeType;
            set => m_rangeType = value;
        }

        /// <summary>
        /// Starts as an empty list rather than null for a fresh instance.
        /// </summary>
        public List<DepthRange> DepthRangeSettings
        {
            get => m_depthRangeSettings;
            set => m_depthRangeSettings = value;
        }

        public string Precision
        {
            get => m_precision;
            set => m_precision = value;
        }

        public string Rounding
        {
            get => m_rounding;
            set => m_rounding = value;
        }

        public string DigitalGroup
        {
            get => m_digitalGroup;
            set => m_digitalGroup = value;
        }

        /// <summary>
        /// Backed by m_pipePlannerTemplate and null unless set or loaded, so callers must handle
        /// null.
        /// </summary>
        public PipePlannerTemplate PipePlannerSettings
        {
            get => m_pipePlannerTemplate;
            set => m_pipePlannerTemplate = value;
        }

        /// <summary>
        /// Each expander-state list starts empty, one list for each tab.
        /// </summary>
        public List<PropertyGroupExpanderState> AllTabPropertyGroupExpanderState
        {
            get => m_allTabPropertyGroupExpanderState;
            set => m_allTabPropertyGroupExpanderState = value;
        }

        public List<PropertyGroupExpanderState> StructureTabPropertyGroupExpanderState
        {
            get => m_structureTabPropertyGroupExpanderState;
            set => m_structureTabPropertyGroupExpanderState = value;
        }

        public List<PropertyGroupExpanderState> PipeTabPropertyGroupExpanderState
        {
            get => m_pipeTabPropertyGroupExpanderState;
            set => m_pipeTabPropertyGroupExpanderState = value;
        }

        /// <summary>
        /// Defaults to CatchmentPropSettings.SeperateProp.
        /// </summary>
        public CatchmentPropSettings CatchmentPropSettings
        {
            get => m_catchmentPropSettings;
            set => m_catchmentPropSettings = value;
        }

        /// <summary>
        /// The XML element takes this property name, not the m_pressureAllTab field name.
        /// </summary>
        public List<PropertyGroupExpanderState> AllTabPressureNetworkPropertyGroupExpanderState
        {
            get => m_pressureAllTabPropertyGroupExpanderState;
            set => m_pressureAllTabPropertyGroupExpanderState = value;
        }

        public List<PropertyGroupExpanderState> FittingTabPropertyGroupExpanderState
        {
            get => m_fittingTabPropertyGroupExpanderState;
            set => m_fittingTabPropertyGroupExpanderState = value;
        }

        public List<PropertyGroupExpanderState> PressurePipeTabPropertyGroupExpanderState
        {
            get => m_pressurePipeTabPropertyGroupExpanderState;
            set => m_pressurePipeTabPropertyGroupExpanderState = value;
        }
        /// <summary>
        /// Backed by m_appurtenaceTabPropertyGroupExpanderState; the element name in the file
        /// follows this property name.
        /// </summary>
        public List<PropertyGroupExpanderState> AppurtenanceTabPropertyGroupExpanderState
        {
            get => m_appurtenaceTabPropertyGroupExpanderState;
            set => m_appurtenaceTabPropertyGroupExpanderState = value;
        }

        /// <summary>
        /// Starts true, and its four bounds below start at 0 until set or loaded.
        /// </summary>
        public bool RememberLastPPImportFormWindowSizeAndPosition
        {
            get => m_rememberLastPPImportFormWindowSizeAndPosition;
            set => m_rememberLastPPImportFormWindowSizeAndPosition = value;
        }

        /// <summary>
        /// Like PPImportFormTop, PPImportFormWidth and PPImportFormHeight, this is saved only when
        /// Save is called.
        /// </summary>
        public double PPImportFormLeft
        {
            get => m_ppImportFormLeft;
            set => m_ppImportFormLeft = value;
        }

        public double PPImportFormTop
        {
            get => m_ppImportFormTop;
            set => m_ppImportFormTop = value;
        }

        public double PPImportFormWidth
        {
            get => m_ppImportFormWidth;
            set => m_ppImportFormWidth = value;
        }

        public double PPImportFormHeight
        {
            get => m_ppImportFormHeight;
            set => m_ppImportFormHeight = value;
        }
    }
}
