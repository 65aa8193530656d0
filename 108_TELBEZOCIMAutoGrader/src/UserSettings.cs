/*
 * Keeps the user's preferences as one shared instance, loaded from and saved to an XML file named
 * after the application display name in the user settings folder. Default builds that instance on
 * first access. It deserializes the file when present and falls back to fresh field defaults if
 * reading fails. When no file exists, it creates and saves a new one, then upgrades a zero Version
 * to 1. Later reads return the same object, and edits made through its properties reach disk only
 * when Save rewrites the whole file from the current property values.
 */
namespace TELBEZO.CIM.AutoGrader
{
    using System;
    using System.Xml.Serialization;
    using System.IO;
    
    /// <summary>
    /// XmlSerializer does not need this attribute. It serializes the public read/write properties
    /// below and needs the implicit parameterless constructor, so adding only a constructor with
    /// parameters would break loading.
    /// </summary>
    [Serializable()]
    public class UserSettings 
    {
        /// <summary>
        /// Cached result of Default; it stays null until the first access and is never reset, so
        /// later changes to the file on disk are not picked up.
        /// </summary>
        private static UserSettings mDefaultInstance;
        
        /// <summary>
        /// The initializer runs before deserialization, so a file without a Version element yields
        /// 1, while an explicit 0 in the file triggers the upgrade step in Default.
        /// </summary>
        private int version = 1;
        
        private bool _RememberLastWindowSizeAndPosition = true;
        
        private double _MainWindowLeft = 0;

        private double _MainWindowTop = 0;

        private double _MainWindowWidth = 0;

        private double _MainWindowHeight = 0;

        private double _MainWindowTopGridHeight = 0;

        /// <summary>
        /// Evaluated every time an instance is constructed, including the one XmlSerializer creates
        /// before filling it, so a saved value replaces it and a file lacking it falls back to the
        /// settings folder.
        /// </summary>
        private string _GradingFamilyDefaultPath = TELBEZO.Util.Common.GetUserSettingsFolder();

        private string _FeatureLineStyle = "";

        private string _FeatureLineLayer = "";

        private string _FeatureLineSite = "";

        private string _BoundaryLineLayer = "";

        private bool _InsertAtSurfaceTriangleCrossing = false;

        private bool _InsertAtLines = true;

        private double _LinesDistance = 10;

        private bool _InsertAtCurves = true;

        /// <summary>
        /// The file stores this by enum member name, so renaming a member makes files holding the
        /// old name fail to load and fall back to defaults.
        /// </summary>
        private TELBEZO.CIM.AutoGrader.Enums.CurveMethodSelectionEnum _CurveMethodSelection = TELBEZO.CIM.AutoGrader.Enums.CurveMethodSelectionEnum.Distance;

        private double _CurvesMidOrdinateValue = 0.5;

        private double _CurvesDistanceValue = 10;

        private bool _InsertAtBends = true;

        private double _BendAngleValue = 10;
        
        public int Version
        {
            get
            {
	            return version;
            }
            set
            {
                version = value;
            }
        }

        public static UserSettings Default
        {
            get
            {
                if ((mDefaultInstance == null))
                {
                    // Save builds the same path; both must stay in step, or loading and saving
                    // would use different files.
                    string filePath = Path.Combine(Util.Common.GetUserSettingsFolder(), Util.Common.GetApplicationDisplayName() + ".config");

                    // check where to load from
                    if (System.IO.File.Exists(filePath))
                    {
                        // file found
                        try
                        {
                            System.Xml.Serialization.XmlSerializer reader = new System.Xml.Serialization.XmlSerializer(typeof(UserSettings));
                            // The reader is closed even if Deserialize throws.
                            using (System.IO.StreamReader file = new System.IO.StreamReader(filePath))
                            {
                                // DTD processing is prohibited and no resolver is set, so a file
                                // containing a DTD makes Deserialize throw and lands in the catch
                                // below.
                                System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(file, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null });
                                mDefaultInstance = (UserSettings)reader.Deserialize(xmlReader);
                            }

                        }
                        catch (Exception ex)
                        {
                            string Message = ex.Message;
                            // Any read or parse failure leaves the broken file in place and uses
                            // defaults in memory only; the file is rewritten only when Save runs.
                            mDefaultInstance = new UserSettings();
                        }
                    }
                    else
                    {
                        // create a new one
                        mDefaultInstance = new UserSettings();
                        // Writing the defaults at once means the next start takes the file-found
                        // branch.
                        mDefaultInstance.Save();
                    }

					// versioning
					int _ver = mDefaultInstance.Version;
					// Example: a file whose Version element holds 0 loads with Version 0, is set
					// to 1 and saved, so the check fires only once per file.
					if (_ver == 0) // initial version has not version number, so it will be 0
					{
						mDefaultInstance.Version = 1;
						mDefaultInstance.Save();
					}
                }
                
                // Every caller shares this object, so a property set anywhere is seen by all
                // readers of Default before any Save.
                return mDefaultInstance;
            }
        }
        
        /// <summary>
        /// Serializes this instance, which need not be Default, over the same file, replacing
        /// whatever was stored; callers must invoke it after changing properties or the changes are
        /// lost when the process ends.
        /// </summary>
        public void Save()
        {
            string filePath = Path.Combine(Util.Common.GetUserSettingsFolder(), Util.Common.GetApplicationDisplayName() + ".config");

            if(System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }

            // Every public read/write property is written as an element with its current value,
            // including unchanged defaults.
            System.Xml.Serialization.XmlSerializer writer = new System.Xml.Serialization.XmlSerializer(typeof(UserSettings));
            System.IO.TextWriter file = new StreamWriter(filePath);
            writer.Serialize(file, this);
            file.Close();
        }

        /// <summary>
        /// Each property below passes straight through to its backing field with no validation, so
        /// any value, including negative sizes or an empty string, is stored and saved as given.
        /// </summary>
        public bool RememberLastWindowSizeAndPosition
        {
            get
            {
                return _RememberLastWindowSizeAndPosition;
            }
            set
            {
                _RememberLastWindowSizeAndPosition = value;
            }
        }

        public double MainWindowLeft
        {
            get
            {
                return _MainWindowLeft;
            }
            set
            {
                _MainWindowLeft = value;
            }
        }

        public double MainWindowTop
        {
            get
            {
                return _MainWindowTop;
            }
            set
            {
                _MainWindowTop = value;
            }

        }

        public double MainWindowWidth
        {
            get
            {
                return _MainWindowWidth;
            }
            set
            {
                _MainWindowWidth = value;
            }
        }

        public double MainWindowHeight
        {
            get
            {
                return _MainWindowHeight;
            }
            set
            {
                _MainWindowHeight = value;
            }
        }

        public double MainWindowTopGridHeight
        {
            get
            {
                return _MainWindowTopGridHeight;
            }
            set
            {
                _MainWindowTopGridHeight = value;
            }

        }

        public string GradingFamilyDefaultPath
        {
            get
            {
                return _GradingFamilyDefaultPath;
            }
            set
            {
                _GradingFamilyDefaultPath = value;
            }
        }

        public string FeatureLineStyle
        {
            get
            {
                return _FeatureLineStyle;
            }
            set
            {
                _FeatureLineStyle = value;
            }
        }

        public string FeatureLineLayer
        {
            get
            {
                return _FeatureLineLayer;
            }
            set
            {
                _FeatureLineLayer = value;
            }
        }

        public string FeatureLineSite
        {
            get
            {
                return _FeatureLineSite;
            }
            set
            {
                _FeatureLineSite = value;

            }
        }

        public string BoundaryLineLayer
        {
            get
            {
                return _BoundaryLineLayer;
            }
            set
            {
                _BoundaryLineLayer = value;
            }
        }

        public bool InsertAtSurfaceTriangleCrossing
        {
            get
            {
                return _InsertAtSurfaceTriangleCrossing;
            }
            set
            {
                _InsertAtSurfaceTriangleCrossing = value;
            }
        }

        public bool InsertAtLines
        {
            get
            {
                return _InsertAtLines;
            }
            set
            {
                _InsertAtLines = value;
            }
        }

        public double LinesDistance
        {
            get
            {
                return _LinesDistance;
            }
            set
            {
                _LinesDistance = value;
            }
        }

        public bool InsertAtCurves
        {
            get
            {
                return _InsertAtCurves;
            }
            set
            {
                _InsertAtCurves = value;
            }
        }

        public TELBEZO.CIM.AutoGrader.Enums.CurveMethodSelectionEnum CurveMethodSelection
        {
            get
            {
                return _CurveMethodSelection;
            }
            set
            {
                _CurveMethodSelection = value;
            }
        }

        public double CurvesMidOrdinateValue
        {
            get
            {
                return _CurvesMidOrdinateValue;
            }
            set
            {
                _CurvesMidOrdinateValue = value;
            }
        }

        public double CurvesDistanceValue
        {
            get
            {
                return _CurvesDistanceValue;
            }
            set
            {
                _CurvesDistanceValue = value;
            }
        }

        public bool InsertAtBends
        {
            get
            {
                return _InsertAtBends;
            }
            set
            {
                _InsertAtBends = value;
            }
        }

        public double BendAngleValue
        {
            get
            {
                return _BendAngleValue;
            }
            set
            {
                _BendAngleValue = value;
            }
        }
    }
}
