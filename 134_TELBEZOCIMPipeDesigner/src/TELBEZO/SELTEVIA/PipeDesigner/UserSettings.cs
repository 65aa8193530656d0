/*
 * Holds the pipe designer's saved preferences as one shared instance that is created on first use
 * and stored as XML through XmlSerializer. GetInstance calls Load the first time it is needed.
 * Load reads the file named by GetFilename, falls back to the constructor defaults when reading
 * fails, and writes a fresh file when none exists. Save deletes any existing file and serializes
 * the current instance in its place. The property setters only change memory, so callers must call
 * Save for changes to last beyond the session.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;


namespace TELBEZO.CIM.PipeDesigner
{
    /// <summary>
    /// This will be used to store persistable application data
    /// </summary>
    [Serializable]
    public class UserSettings
    {
        /// <summary>
        /// Singleton instance of the class.
        /// </summary>
        private static UserSettings m_Instance;

        /// <summary>
        /// Configuration version: the constructor sets 1, and Load turns a stored 0 into 1 and
        /// saves the file again.
        /// </summary>
        private int m_Version;
        private bool m_RememberLastWindowSizeAndPosition;
        private Point m_MainFormWindowPosition;
        private Size m_MainFormWindowSize;
        private List<string> m_ColumnOrder;
        private List<int> m_ShownColumns;

        private DesignMethod m_DesignMethod;
        private ConstantMethod m_ConstantMethod;
        private StructureMethod m_StructureMethod;
        private PipeMethod m_PipeMethod;

        private bool m_CheckRuleViolations;
        private decimal m_DropConstant;
        private decimal m_FactorConstant;
        private string m_Precision;

        private CoverSettings m_CoverSetting;
        private bool m_ApplyRulesOnStructures;
        private bool m_ApplyRulesOnPipes;
        
        /// <summary>
        /// These defaults apply on a first run and whenever the file cannot be read. XmlSerializer
        /// also runs this parameterless constructor before applying the file's values, so any
        /// element missing from the XML keeps the value set here. Fields not assigned here keep
        /// their type's default: false, the enum's zero value, or null for the shown-columns list.
        /// </summary>
        public UserSettings()
        {
            m_Version = 1;
            m_RememberLastWindowSizeAndPosition = true;
            m_MainFormWindowPosition = new Point(0, 0);
            m_MainFormWindowSize = new Size(0, 0);
            m_ColumnOrder = new List<string>();

            m_StructureMethod = StructureMethod.StructureSump;

            m_CheckRuleViolations = true;
            m_DropConstant = 0.10M;
            m_FactorConstant = 0.80M;
            m_Precision = "0.0000";
            // Default cover settings are a minimum cover of 4.0, with pipe center and pipe
            // interval turned on and an interval of 10.
            m_CoverSetting = new CoverSettings() { MinCover = 4.0M, PipeCenter = true, PipeInterval = true, Interval = 10 };
        }

        /// <summary>
        /// gets the singleton instance or creates one if has not been created yet.
        /// </summary>
        internal static UserSettings GetInstance()
        {
            // Load assigns m_Instance on each of its paths, so later calls return the same object
            // without reading the file again.
            if (m_Instance == null)
            {
                Load();
            }
            return m_Instance;
        }

        /// <summary>
        /// indicates the current configuration version
        /// </summary>
        public int Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        /// <summary>
        /// indicates whether the main application window was position and resized as
        /// the user leaves it when the last time the application was used.
        /// </summary>
        public bool RememberLastWindowSizeAndPosition
        {
            get { return m_RememberLastWindowSizeAndPosition; }
            set { m_RememberLastWindowSizeAndPosition = value; }
        }

        /// <summary>
        /// Position and size both start at zero until the main form stores real values here.
        /// </summary>
        public Point MainFormWindowPosition
        {
            get { return m_MainFormWindowPosition; }
            set { m_MainFormWindowPosition = value; }
        }
        public Size MainFormWindowSize
        {
            get { return m_MainFormWindowSize; }
            set { m_MainFormWindowSize = value; }
        }
        /// <summary>
        /// Each public read/write property is written to and read from the XML file under its own
        /// property name.
        /// </summary>
        public List<string> ColumnOrder
        {
            get { return m_ColumnOrder; }
            set { m_ColumnOrder = value; }
        }
        public List<int> ShownColumns
        {
            get { return m_ShownColumns; }
            set { m_ShownColumns = value; }
        }

        public DesignMethod SelectedDesignMethod
        {
            get { return m_DesignMethod; }
            set { m_DesignMethod = value; }
        }

        public ConstantMethod SelectedConstantMethod
        {
            get { return m_ConstantMethod; }
            set { m_ConstantMethod = value; }
        }

        public StructureMethod SelectedStructureMethod
        {
            get { return m_StructureMethod; }
            set { m_StructureMethod = value; }
        }
        public PipeMethod SelectedPipeMethod
        {
            get { return m_PipeMethod; }
            set { m_PipeMethod = value; }
        }



        public bool CheckRuleViolations
        {
            get { return m_CheckRuleViolations; }
            set { m_CheckRuleViolations = value; }
        }

        public decimal DropConstant
        {
            get { return m_DropConstant; }
            set { m_DropConstant = value; }
        }
        public decimal FactorConstant
        {
            get { return m_FactorConstant; }
            set { m_FactorConstant = value; }
        }
        public string Precision
        {
            get { return m_Precision; }
            set { m_Precision = value; }
        }

        public CoverSettings CoverSettings
        {
            get { return m_CoverSetting; }
            set { m_CoverSetting = value; }
        }

        public bool ApplyRulesOnStructures
        {
            get { return m_ApplyRulesOnStructures; }
            set { m_ApplyRulesOnStructures = value; }
        }

        public bool ApplyRulesOnPipes
        {
            get { return m_ApplyRulesOnPipes; }
            set { m_ApplyRulesOnPipes = value; }
        }

        #region load and save

        /// <summary>
        /// serializes the current instance of the user settings
        /// </summary>
        internal void Save()
        {
            // The existing file is deleted first, so the serialized output is written into a newly
            // created file.
            string filename = GetFilename();
            if (File.Exists(filename)) File.Delete(filename);
            XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
            TextWriter writer = new StreamWriter(filename);
            // Every public read/write property of this instance is written, including the nested
            // CoverSettings object.
            serializer.Serialize(writer, this);
            writer.Close();

        }

        /// <summary>
        /// deserializes the user settings and makes them available throughout
        /// the current session of the application
        /// </summary>
        private static void Load()
        {
            string filename = GetFilename();
            // A missing file and an unreadable file are handled differently: only the missing-file
            // branch writes defaults to disk.
            if (File.Exists(filename))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
                    using (TextReader reader = new StreamReader(filename))
                    {
                        // On success, the values from the file replace the constructor defaults
                        // for every element present in the XML.
                        m_Instance = (UserSettings)serializer.Deserialize(reader);
                    }
                }
                catch(Exception ex)
                {
                    string message = ex.Message;
                    // A file that fails to deserialize is replaced by defaults in memory only. The
                    // file on disk stays as it is until the next Save overwrites it.
                    m_Instance = new UserSettings();
                }
            }
            else
            {
                // First run: defaults are saved right away so the file exists for later sessions.
                m_Instance = new UserSettings();
                m_Instance.Save();
            }

            // To prevent configuration loading errors
            if (m_Instance.Version == 0)
            {
                // Only an explicit stored value of 0 reaches this point. A missing Version element
                // keeps the constructor's 1, and so does the defaults instance created on the
                // fallback paths.
                m_Instance.Version = 1;
                m_Instance.Save();
            }
        }

        /// <summary>
        /// Accessor for the configuration file.
        /// </summary>
        ///  str added to distinguish the pipe designer configuration file
        private static string GetFilename()
        {
            // The name is a plain concatenation: the company name, then the literal str, then
            // Constants.CONFIGFILE. It is combined with the directory returned by
            // Common.GetConfigDir.
            return Path.Combine(Common.GetConfigDir(), Common.GetCompanyName() + "str" + Constants.CONFIGFILE);
        }

        #endregion
    }
}
