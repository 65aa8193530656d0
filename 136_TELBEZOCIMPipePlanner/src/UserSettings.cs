/*
 * Holds the user's add-in preferences and stores them as XML in the add-in's user settings folder.
 * On its first access, Default loads one shared instance. If the settings file is present it is
 * read with XmlSerializer, and any error while reading it falls back to in-memory defaults. If no
 * file exists, defaults are created and saved at once. Each read of Default also resets an empty
 * template path to the ApplicationData default. Save rewrites the whole file from the current
 * instance, so changes made through Default persist only after Save is called.
 */
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.PipePlanner
{
    [Serializable]
    public partial class UserSettings
    {
        /// <summary>
        /// Shared instance returned by Default; null until the first access runs Load.
        /// </summary>
        private static UserSettings defaultInstance;
        private int version;
        private bool rememberLastWindowSizeAndPosition;
        private double left;
        private double top;
        private double width;
        private double height;
        private Enums.Measurement measurement;
        private string templatePath;
        private string currentTemplate;
        private double sampleInterval;
        private double rangeInterval;
        private Enums.RangeType rangeType;
        private List<DepthRange> depthRangeSettings;
        private string precision;
        private string rounding;
        private string digitalGroup;
        private PipePlannerTemplate pipePlannerSettings;
        private List<PropertyGroupExpanderState> allTabPropertyGroupExpanderState;
        private List<PropertyGroupExpanderState> structureTabPropertyGroupExpanderState;

        private List<PropertyGroupExpanderState>
            pipeTabPropertyGroupExpanderState;

        private Enums.CatchmentPropSettings catchmentPropSettings;

        /// <summary>
        /// XmlSerializer runs this parameterless constructor before applying stored values, so any
        /// element missing from the file keeps the value set here.
        /// </summary>
        public UserSettings()
        {
            // Starts at 1 so that Load's version check only fires for files that explicitly store
            // 0.
            version = 1;
            rememberLastWindowSizeAndPosition = true;
            // Resolves to ApplicationData\PipePlanner2019\template.xml; the Default getter
            // rebuilds this same path.
            templatePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "PipePlanner2019", "template.xml");
            sampleInterval = 10d;
            rangeInterval = 10d;
            depthRangeSettings = new List<DepthRange>();
            allTabPropertyGroupExpanderState = new List<PropertyGroupExpanderState>();
            structureTabPropertyGroupExpanderState = new List<PropertyGroupExpanderState>();
            pipeTabPropertyGroupExpanderState = new List<PropertyGroupExpanderState>();
            catchmentPropSettings = Enums.CatchmentPropSettings.SeperateProp;
        }

        internal static UserSettings Default
        {
            get
            {
                if (defaultInstance == null) Load();
                // Covers files that store TemplatePath as empty; the replacement is kept only in
                // memory until Save runs.
                defaultInstance.TemplatePath =
                    string.IsNullOrEmpty(defaultInstance.TemplatePath)
                        ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                            "PipePlanner2019", "template.xml")
                        : defaultInstance.TemplatePath;
                return defaultInstance;
            }
        }

        /// <summary>
        /// Serializes every public read/write property of this instance and replaces any existing
        /// settings file.
        /// </summary>
        internal void Save()
        {
            var filePath = GetSettingsFilePath();
            if (File.Exists(filePath)) File.Delete(filePath);
            var serializer = new XmlSerializer(typeof(UserSettings));
            var writer = new StreamWriter(filePath);
            serializer.Serialize(writer, this);
            writer.Close();
        }

        private static void Load()
        {
            var filePath = GetSettingsFilePath();
            // If reading or deserializing throws, for example on malformed XML, defaults are used
            // in memory and the bad file stays on disk until the next Save.
            if (File.Exists(filePath))
                try
                {
                    var serializer = new XmlSerializer(typeof(UserSettings));
                    using (var reader = new StreamReader(filePath))
                    {
                        defaultInstance =
                            (UserSettings)serializer.Deserialize(reader);
                    }
                }
                catch (Exception)
                {
                    defaultInstance = new UserSettings();
                }
            else
            {
                // A missing file is written out straight away, so later loads find it.
                defaultInstance = new UserSettings();
                defaultInstance.Save();
            }

            // A stored Version of 0 is stamped as 1 and written back; fresh defaults already hold
            // 1 and skip this save.
            if (defaultInstance.Version == 0)
            {
                defaultInstance.Version = 1;
                defaultInstance.Save();
            }
        }

        /// <summary>
        /// Builds the path from the add-in environment that Commands.GetAddIn() returns: its user
        /// settings folder plus its display name with ".xml".
        /// </summary>
        private static string GetSettingsFilePath()
        {
            return Path.Combine(Commands.GetAddIn().Environment.UserSettingsFolder,
                Commands.GetAddIn().Environment.ApplicationDisplayName + ".xml");
        }

        /// <summary>
        /// Serialized with the other settings so that Load can tell unversioned files apart.
        /// </summary>
        public int Version
        {
            get => version;
            set => version = value;
        }

        public bool RememberLastWindowSizeAndPosition
        {
            get => rememberLastWindowSizeAndPosition;
            set => rememberLastWindowSizeAndPosition = value;
        }

        /// <summary>
        /// Left, Top, Width and Height stay 0 until they are assigned, because the constructor
        /// leaves them unset.
        /// </summary>
        public double Left
        {
            get => left;
            set => left = value;
        }

        public double Top
        {
            get => top;
            set => top = value;
        }

        public double Width
        {
            get => width;
            set => width = value;
        }

        public double Height
        {
            get => height;
            set => height = value;
        }

        /// <summary>
        /// Defaults to the enum's zero value, as RangeType does.
        /// </summary>
        public Enums.Measurement Measurement
        {
            get => measurement;
            set => measurement = value;
        }

        public string TemplatePath
        {
            get => templatePath;
            set => templatePath = value;
        }

        public string CurrentTemplate
        {
            get => currentTemplate;
            set => currentTemplate = value;
        }

        /// <summary>
        /// SampleInterval and RangeInterval both default to 10.
        /// </summary>
        public double SampleInterval
        {
            get => sampleInterval;
            set => sampleInterval = value;
        }

        public double RangeInterval
        {
            get => rangeInterval;
            set => rangeInterval = value;
        }

        public Enums.RangeType RangeType
        {
            get => rangeType;
            set => rangeType = value;
        }

        /// <summary>
        /// The setter can replace the list or set it to null; the constructor's empty list is only
        /// the starting value.
        /// </summary>
        public List<DepthRange> DepthRangeSettings
        {
            get => depthRangeSettings;
            set => depthRangeSettings = value;
        }

        /// <summary>
        /// Precision, Rounding and DigitalGroup are stored as plain strings and start out null.
        /// </summary>
        public string Precision
        {
            get => precision;
            set => precision = value;
        }

        public string Rounding
        {
            get => rounding;
            set => rounding = value;
        }

        public string DigitalGroup
        {
            get => digitalGroup;
            set => digitalGroup = value;
        }

        /// <summary>
        /// Null until assigned; XmlSerializer writes no element for a null reference, so it loads
        /// back as null.
        /// </summary>
        public PipePlannerTemplate PipePlannerSettings
        {
            get => pipePlannerSettings;
            set => pipePlannerSettings = value;
        }

        /// <summary>
        /// The All, Structure and Pipe tabs each keep their own expander-state list, and each
        /// starts empty.
        /// </summary>
        public List<PropertyGroupExpanderState> AllTabPropertyGroupExpanderState
        {
            get => allTabPropertyGroupExpanderState;
            set => allTabPropertyGroupExpanderState = value;
        }

        public List<PropertyGroupExpanderState> StructureTabPropertyGroupExpanderState
        {
            get => structureTabPropertyGroupExpanderState;
            set => structureTabPropertyGroupExpanderState = value;
        }

        public List<PropertyGroupExpanderState> PipeTabPropertyGroupExpanderState
        {
            get => pipeTabPropertyGroupExpanderState;
            set => pipeTabPropertyGroupExpanderState = value;
        }

        /// <summary>
        /// Defaults to SeperateProp through the constructor, unlike the other enums, which start at
        /// zero.
        /// </summary>
        public Enums.CatchmentPropSettings CatchmentPropSettings
        {
            get => catchmentPropSettings;
            set => catchmentPropSettings = value;
        }
    }
}
