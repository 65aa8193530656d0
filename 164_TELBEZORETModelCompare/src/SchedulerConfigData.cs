/*
 * Holds the settings for a scheduled comparison run: the results folder, the date and time
 * subfolder flags, the filter settings file and the naming data. ValidateSettings checks these
 * settings and collects the problems as events in a logging dataset. Serialize, Deserialize,
 * Clone, SaveToFile and LoadFromFile all convert the object to and from XML with XmlSerializer.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using TELBEZO.Revit.UserControls;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.ModelCompare
{
    public partial class SchedulerConfigData
    {
        /// <summary>
        /// This value is not serialized, because it is private. The constructor copies it into
        /// SchemaVersion, so a new object gets 1. Loading XML overwrites SchemaVersion with the
        /// stored value, so the version a file was written with can be read.
        /// </summary>
        private int _internalSchemaVersion = 1;
        private int _schemaVersion = 0;
        private string _saveToFolder;
        public bool CreateSubfolderNamedByDate = false;
        public bool CreateSubfolderNamedByTime = false;
        private string _filterSettingsFile;
        private ParameterizedNamingData _parameterizedNamingData;

        public SchedulerConfigData()
        {
            _schemaVersion = _internalSchemaVersion;
            SaveToFolder = string.Empty;
            CreateSubfolderNamedByDate = false;
            CreateSubfolderNamedByTime = false;
            FilterSettingsFile = string.Empty;
            ParameterizedNamingData = new ParameterizedNamingData();
        }

        public int SchemaVersion { get => _schemaVersion; set => _schemaVersion = value; }
        public string SaveToFolder { get => _saveToFolder; set => _saveToFolder = value; }
        public string FilterSettingsFile { get => _filterSettingsFile; set => _filterSettingsFile = value; }
        public ParameterizedNamingData ParameterizedNamingData { get => _parameterizedNamingData; set => _parameterizedNamingData = value; }

        //! Performs basic validation of the settings.
        public EventLoggingDS ValidateSettings(bool forProcessing)
        {
            // Each check adds its event here, and the collected dataset is returned at the end.
            EventLoggingDSFunctions validationEventLog = new EventLoggingDSFunctions(Common.GetPublishedEventLog(), true, false, false);

            // Define our event type for all alerts.
            string eventType = "Schedule Error";
            // The same variable is reused for every event message.
            string message = string.Empty;

            if (string.IsNullOrWhiteSpace(SaveToFolder))
            {
                message = "Results Save Folder not set.";
                validationEventLog.AddEvent(SeverityLevel.Error, message, eventType);
            }
            else if (!Directory.Exists(SaveToFolder))
            {
                // A relative path that does not exist adds no event at all. For example, a folder
                // of "results" that is missing passes with neither a Warning nor an Error.
                if (Path.IsPathRooted(SaveToFolder))
                {
                    if (!forProcessing)
                    {
                        message = $"Results Save Folder '{SaveToFolder}' does not exist. Thus, the specified folder will be created upon schedule processing.";
                        validationEventLog.AddEvent(SeverityLevel.Warning, message, eventType);
                    }
                    else
                    {
                        // Validation creates the folder as a side effect. A failure becomes an
                        // Error event instead of an exception that escapes to the caller.
                        try
                        {
                            Directory.CreateDirectory(SaveToFolder);
                        }
                        catch (Exception exception)
                        {
                            message = $"The directory '{SaveToFolder}' could not be created: {exception.Message}";
                            validationEventLog.AddEvent(SeverityLevel.Error, message, eventType);
                        }
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(FilterSettingsFile))
            {
                message = "Filter Settings File not set.";
                validationEventLog.AddEvent(SeverityLevel.Error, message, eventType);
            }
            else if (!File.Exists(FilterSettingsFile))
            {
                message = $"Filter Settings File '{FilterSettingsFile}' does not exist. Thus, the specified settings file must exist when processing schedule.";
                if (forProcessing)
                {
                    validationEventLog.AddEvent(SeverityLevel.Error, message, eventType);
                }
                else
                {
                    validationEventLog.AddEvent(SeverityLevel.Warning, message, eventType);
                }
            }

            // ParameterizedNamingData and its SelectedParameters must not be null here, or this
            // line throws.
            if (ParameterizedNamingData.SelectedParameters.NamingParameter.Count == 0)
            {
                message = "Naming Parameters not defined.";
                validationEventLog.AddEvent(SeverityLevel.Error, message, eventType);
            }

            return validationEventLog.EventLoggingDS;
        }

        /// <summary>
        /// Writes the public read/write properties and public fields, including SchemaVersion and
        /// both subfolder flags.
        /// </summary>
        internal string Serialize()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SchedulerConfigData));
            using (StringWriter textWriter = new StringWriter())
            {
                serializer.Serialize(textWriter, this);
                return textWriter.ToString();
            }
        }

        internal static SchedulerConfigData Deserialize(string serialData)
        {
            // Null or whitespace input gives an object with default settings, not an exception.
            // XML that is not well formed still throws from Deserialize.
            if (string.IsNullOrWhiteSpace(serialData))
            {
                return new SchedulerConfigData();
            }

            SchedulerConfigData settings = null;
            XmlSerializer serializer = new XmlSerializer(typeof(SchedulerConfigData));
            using (StringReader textReader = new StringReader(serialData))
            {
                settings = (SchedulerConfigData)serializer.Deserialize(textReader);
            }
            return settings;
        }

        internal static SchedulerConfigData Clone(SchedulerConfigData source)
        {
            // This makes a deep copy through a round trip to XML, so only the serialized members
            // are carried over. A null source throws.
            return Deserialize(source.Serialize());
        }

        internal void SaveToFile(string fullFileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SchedulerConfigData));
            // StreamWriter replaces any existing file at this path.
            using (TextWriter textWriter = new StreamWriter(fullFileName))
            {
                serializer.Serialize(textWriter, this);
            }
        }

        internal static SchedulerConfigData LoadFromFile(string fullFileName)
        {
            // Checking first gives a FileNotFoundException with the path in its message before any
            // reader is opened.
            if (!File.Exists(fullFileName))
            {
                throw new FileNotFoundException($"The file name '{fullFileName}' was not found", fullFileName);
            }

            XmlSerializer serializer = new XmlSerializer(typeof(SchedulerConfigData));
            SchedulerConfigData result;
            using (TextReader textReader = new StreamReader(fullFileName))
            {
                result = (SchedulerConfigData)serializer.Deserialize(textReader);
            }
            return result;
        }
    }
}
