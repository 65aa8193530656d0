/*
 * Keeps the add-in's per-user options as XML in the host environment's user settings folder, and
 * exposes one shared instance through Default. Reading Default the first time calls Load. Load
 * deserializes the file if it exists, falls back to fresh defaults if reading fails, or creates
 * and writes a default file when there is none. Save and Load use the same path from
 * GenerateLoadSaveSettingsPath, so saved values come back on the next load.
 */
using System.Windows;
using System.Xml.Serialization;
using TELBEZO.CIM.AutoGrader;
using TELBEZO.CIM.AutoGrader.Enums;
using System;
using System.IO;
using System.Linq;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader
{
    [Serializable]
    public class UserSettings
    {
        private static UserSettings _instance;

        /// <summary>
        /// Sets the same values as the property initializers. XmlSerializer runs this constructor
        /// before applying the file's elements, so any setting missing from an older file keeps
        /// these defaults.
        /// </summary>
        public UserSettings()
        {
            Version = 1;
            RememberLastWindowSizeAndPosition = true;
            Precision = "0.000";
            GradingFamilyDefaultPath = ((AddIn)Commands.App).Environment.UserSettingsFolder;
            InsertAtLines = true;
            LinesDistance = 10;
            InsertAtCurves = true;
            CurveMethodSelection = CurveMethodSelectionEnum.Distance;
            CurvesMidOrdinateValue = 0.5;
            CurvesDistanceValue = 10;
            InsertAtBends = true;
            BendAngleValue = 10;
        }

        public static UserSettings Default
        {
            get
            {
                // Loading happens only on first access. Later calls return the cached object, even
                // if the file has changed on disk since.
                if (_instance == null)
                {
                    Load();
                }
                return _instance;
            }
        }

        public void Save()
        {
            string uri = GenerateLoadSaveSettingsPath();

            // The old file is removed before the new XML is written, so the file holds only the
            // current serialized state.
            if (File.Exists(uri))
            {
                File.Delete(uri);
            }

            var serializer = new XmlSerializer(typeof(UserSettings));
            var settingsFileWriter = new StreamWriter(uri);
            serializer.Serialize(settingsFileWriter, this);

            settingsFileWriter.Close();
        }

        private static void Load()
        {
            string settingsStore = GenerateLoadSaveSettingsPath();
            if (File.Exists(settingsStore))
            {
                try
                {
                    var serializer = new XmlSerializer(typeof(UserSettings));
                    using (var settingsFileReader = new StreamReader(settingsStore))
                    {
                        _instance = (UserSettings)serializer.Deserialize(settingsFileReader);
                    }
                }
                catch (Exception ex)
                {
                    string exMessage = ex.Message;
                    // Any read or parse error leaves defaults in memory without saving them, so
                    // the unreadable file stays on disk until the next Save replaces it.
                    _instance = new UserSettings();
                }
            }
            else
            {
                // When no file exists yet, defaults are written at once, so the next load finds a
                // file.
                _instance = new UserSettings();
                _instance.Save();
            }

            // Fresh defaults already carry Version 1. Only a loaded file with 0 reaches this
            // branch, and it is bumped to 1 and written back.
            if (_instance.Version == 0)
            {
                _instance.Version = 1;
                _instance.Save();
            }
        }

        private static string GenerateLoadSaveSettingsPath()
        {
            // The file name is the application display name plus ".autograder.config"; for a
            // display name "X" that gives "X.autograder.config" in the user settings folder.
            return Path.Combine(((AddIn)Commands.App).Environment.UserSettingsFolder, ((AddIn)Commands.App).Environment.ApplicationDisplayName + ".autograder.config");
        }

        
        public int Version { get; set; } = 1;
        
        public bool RememberLastWindowSizeAndPosition { get; set; } = true;
        
        public string Precision { get; set; } = "0.000";
        
        public double MainWindowLeft { get; set; }
        
        public double MainWindowTop { get; set; }
        
        public double MainWindowWidth { get; set; }
        
        public double MainWindowHeight { get; set; }
        
        public double MainWindowTopGridHeight { get; set; }

        
        public string GradingFamilyDefaultPath { get; set; } = ((AddIn)Commands.App).Environment.UserSettingsFolder;

        
        public string FeatureLineStyle { get; set; }
        
        public string FeatureLineLayer { get; set; }
        
        public string FeatureLineSite { get; set; }
        
        public string BoundaryLineLayer { get; set; }
        
        public bool InsertAtSurfaceTriangleCrossing { get; set; } = false;

        
        public bool InsertAtLines { get; set; } = true;
        
        public double LinesDistance { get; set; } = 10D;
        
        public bool InsertAtCurves { get; set; } = true;
        
        public CurveMethodSelectionEnum CurveMethodSelection { get; set; } = CurveMethodSelectionEnum.Distance;
        
        public double CurvesMidOrdinateValue { get; set; } = 0.5;
        public double CurvesDistanceValue { get; set; } = 10D;
        
        public bool InsertAtBends { get; set; } = true;
        
        public double BendAngleValue { get; set; } = 10D;
    }

    /// <summary>
    /// Pairs an enum value with its display text.
    /// </summary>
    public class ValueDescription
    {
        public Enum Value { get; set; }
        public string Description { get; set; }
    }
}
