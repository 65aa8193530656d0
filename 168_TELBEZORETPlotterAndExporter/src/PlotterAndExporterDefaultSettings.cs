/*
 * Holds the application-wide default settings, fills them with starting values in the constructor,
 * and persists them as XML in a shared settings file under the common application data folder.
 * GetSettings loads that file, or creates it from constructor defaults when it is absent, and
 * OverwriteFileWithCurrent writes the current object back to it. Both resolve the file location
 * through SideBySideMasterPDFDefaultSettingsFile, which also creates the folder. ToXML and FromXML
 * do the same serialization in memory, which Clone uses to copy an object.
 */
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.DashboardData;
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.RET.PlotterAndExporter
{
    public partial class PlotterAndExporterDefaultSettings
    {
        /// <summary>
        /// This private field is not serialized, so a loaded file keeps its own stored
        /// SettingsVersion, while a new object gets this value through the constructor.
        /// </summary>
        private Int32 _SettingsVersion = 10; //<<-- Added parameters WildcardFilteringAllowUsingAdditionalParameters, 
                                             //<<-- WildcardFilteringAdditionalParametersLibraryFileName, WildcardFilteringWarnIfUnitSymbolsMissing,
                                             //<<-- WildcardFilteringIncludeAdditionalParametersByDefault, WildcardFilteringExcludedViewParametersListFileName,
                                             //<<-- WildcardFilteringExcludedSheetParametersListFileName



        public Int32 SettingsVersion { get; set; }
        public String DefaultConfigFile { get; set; }
        public Boolean RememberLastConfigOnStartup { get; set; }
        public Boolean CreateLogFiles { get; set; }
        public Boolean AutoDeleteOldLogFiles { get; set; }
        public Int32 AutoDeleteLogFilesOlderThanDays { get; set; }
        public String LogFilesFolder { get; set; }
        public String WildcardSearchLibraryDatabaseFileName { get; set; }
        public String DateFormat { get; set; }
        public Boolean RunNowShowLogWhenDone { get; set; }
        public Boolean RunNowEmailLog { get; set; }
        public String RunNowEmailToAddress { get; set; }
        /// <summary>
        /// Both PDF write retry limits are in seconds and default to 15.
        /// </summary>
        public Int32 MaxTimeInSecondsToRetryPDFFileWriteStart { get; set; }
        public Int32 MaxTimeInSecondsToRetryPDFFileWriteComplete { get; set; }
        public Boolean ShowSchedulerInstructions { get; set; }
        public String WorkToDoFolder { get; set; }
        public Boolean HideRunNowToolbarButton { get; set; }
        public Boolean HideSchedulerToolbarButton { get; set; }
        public Boolean FolderBrowserShowsSavedUNCPaths { get; set; }
        public Boolean WildcardFilteringAllowUsingAdditionalParameters { get; set; }
        public String WildcardFilteringAdditionalParametersLibraryFileName { get; set; }
        public Boolean WildcardFilteringIncludeAdditionalParametersByDefault { get; set; }
        public Boolean WildcardFilteringWarnIfUnitSymbolsMissing { get; set; }
        public String WildcardFilteringExcludedViewParametersListFileName { get; set; }
        public String WildcardFilteringExcludedSheetParametersListFileName { get; set; }
        /// <summary>
        /// Holds a whole filter object as an XML string, so it is stored as escaped text inside
        /// this object's own XML.
        /// </summary>
        public String ModelCompareFilterSettings { get; set; }

        //Constructor
        public PlotterAndExporterDefaultSettings()
        {
            //Initial defaults
            SettingsVersion = _SettingsVersion;
            DefaultConfigFile = String.Empty;
            RememberLastConfigOnStartup = true;
            // Only the path is computed here; this constructor does not create the folder.
            LogFilesFolder = DefineDefaultLogFileFolder();
            CreateLogFiles = true;
            AutoDeleteOldLogFiles = true;
            AutoDeleteLogFilesOlderThanDays = Common.DEFAULT_LOG_FILE_AUTO_DELETE_OLDER_THAN_DAYS;

            WildcardSearchLibraryDatabaseFileName = WildcardSearchLibrary.GetDefaultLibraryFilePath();
            WildcardFilteringAllowUsingAdditionalParameters = true;
            WildcardFilteringAdditionalParametersLibraryFileName = Path.Combine(Common.AdditionalParametersDBFolder(), Common.DEFAULT_ADDITIONAL_PARAMETERS_FILENAME);
            WildcardFilteringExcludedViewParametersListFileName = Path.Combine(Common.AdditionalParametersDBFolder(), Common.DEFAULT_EXCLUDED_VIEW_PARAMETERS_FILENAME);
            WildcardFilteringExcludedSheetParametersListFileName = Path.Combine(Common.AdditionalParametersDBFolder(), Common.DEFAULT_EXCLUDED_SHEET_PARAMETERS_FILENAME);
            WildcardFilteringIncludeAdditionalParametersByDefault = true;
            WildcardFilteringWarnIfUnitSymbolsMissing = true;
            // The default filter settings come from serializing a newly constructed filters
            // object.
            ModelCompareFilterSettings = new TELBEZO.Revit.DashboardDAL.GetProjectDataFilters().ToXML();

            DateFormat = DateFormats.GetDefaultDateFormat();
            RunNowShowLogWhenDone = true;
            RunNowEmailLog = false;
            RunNowEmailToAddress = String.Empty;
            MaxTimeInSecondsToRetryPDFFileWriteStart = 15;
            MaxTimeInSecondsToRetryPDFFileWriteComplete = 15;
            ShowSchedulerInstructions = true;
            WorkToDoFolder = Common.DEFAULT_WORK_TO_DO_FOLDER_NAME();
            HideRunNowToolbarButton = false;
            HideSchedulerToolbarButton = false;
            FolderBrowserShowsSavedUNCPaths = true;
        }


        /// <summary>
        /// Return the folder path for the default log files.
        /// </summary>
        /// <returns></returns>
        internal static String DefineDefaultLogFileFolder()
        {
            // Gives a LogFiles subfolder of the settings folder, so on Windows, where
            // CommonApplicationData is usually C:\ProgramData, the result is
            // C:\ProgramData\RET<short name>\LogFiles; unlike the settings file name, spaces in
            // the short name are kept.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RET" + Common.PRODUCT_SHORT_NAME() + @"\LogFiles");
        }


        //Report whether we can get the PlotterAndExporterDefaultSettings without an exception message box.
        internal Boolean IsOKToReadDefaultSettingsFile()
        {
            Boolean retVal = true;

            try
            {
                // Reads the settings and rewrites the file with the values just read, so this
                // returns false whenever the settings file cannot be read or written.
                PlotterAndExporterDefaultSettings staticPlotterAndExporterDefaultSettings = GetSettings();
                staticPlotterAndExporterDefaultSettings.OverwriteFileWithCurrent();
            }
            catch
            {
                // Any exception from reading, deserializing or writing ends here, so callers learn
                // only that the file is unusable, not why.
                retVal = false;
            }

            return retVal;
        }


        //Return an XML string version of this object
        internal String ToXML()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(PlotterAndExporterDefaultSettings));

            using (StringWriter sw = new StringWriter())
            {
                serializer.Serialize(sw, this);
                return sw.ToString();
            }
        }


        //Return an object based on XML data
        internal static PlotterAndExporterDefaultSettings FromXML(string XMLdata)
        {
            // A null, empty or whitespace-only string yields a fresh object with constructor
            // defaults instead of a deserialization error.
            if (String.IsNullOrWhiteSpace(XMLdata)) { return new PlotterAndExporterDefaultSettings(); }

            PlotterAndExporterDefaultSettings retVal = null;
            XmlSerializer serializer = new XmlSerializer(typeof(PlotterAndExporterDefaultSettings));

            using (StringReader reader = new StringReader(XMLdata))
            {
                // Malformed XML makes Deserialize throw, and FromXML does not catch it.
                retVal = (PlotterAndExporterDefaultSettings)serializer.Deserialize(reader);
            }

            return retVal;
        }


        //Return a deep copy of the object.
        internal static PlotterAndExporterDefaultSettings Clone(PlotterAndExporterDefaultSettings oSettings)
        {
            // The copy goes through an XML round trip, so only public read/write properties carry
            // over; every property here is a string or a value type, so the copy shares no mutable
            // state with the original.
            return FromXML(oSettings.ToXML());
        }


        /// <summary>
        /// Define the path for the default settings file, creating its folder when missing.
        /// </summary>
        /// <returns></returns>
        internal static String SideBySideMasterPDFDefaultSettingsFile()
        {
            String defaultSettingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RET" + Common.PRODUCT_SHORT_NAME());

            // The folder is shared by the settings file and, as a LogFiles subfolder, by the
            // default log folder.
            if (Directory.Exists(defaultSettingsFolder) == false)
            {
                // A failure to create the folder is ignored here and only shows up later, when the
                // file is read or written.
                try { Directory.CreateDirectory(defaultSettingsFolder); }
                catch { }
            }
           
            //Define the full settings file path
            String defaultSettingsFileName = (Common.PRODUCT_SHORT_NAME() + "DefaultSettings.txt").Replace(" ", "");
            String defaultSettingsFilePath = Path.Combine(defaultSettingsFolder, defaultSettingsFileName);

            return defaultSettingsFilePath;
        }


        //Save the settings file to disk.
        internal void OverwriteFileWithCurrent()
        {
            String defaultSettingsFilePath = SideBySideMasterPDFDefaultSettingsFile();

            XmlSerializer serializer = new XmlSerializer(typeof(PlotterAndExporterDefaultSettings));
            // StreamWriter replaces any existing file content and writes UTF-8 by default.
            TextWriter textWriter = new StreamWriter(defaultSettingsFilePath);

            serializer.Serialize(textWriter, this);
            // The file is complete on disk only once the writer is closed.
            textWriter.Close();
        }


        //Read the Default Settings file, creating it with brand new default settings when it doesn't exist.
        internal static PlotterAndExporterDefaultSettings GetSettings()
        {
            String defaultSettingsFilePath = SideBySideMasterPDFDefaultSettingsFile();

            // A missing file is created from constructor defaults; if that write fails, the
            // defaults are still returned, so callers always get an object in this case.
            if (File.Exists(defaultSettingsFilePath) == false)
            {
                PlotterAndExporterDefaultSettings defaultDefaultSettings = new PlotterAndExporterDefaultSettings();

                try
                {
                    defaultDefaultSettings.OverwriteFileWithCurrent();
                }
                catch
                {
                }

                // The returned object matches what was written to disk, or what would have been.
                return defaultDefaultSettings;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(PlotterAndExporterDefaultSettings));
            using (TextReader textReader = new StreamReader(defaultSettingsFilePath))
            {
                // An existing file that is unreadable or holds invalid XML makes this throw to the
                // caller, and IsOKToReadDefaultSettingsFile relies on that exception.
                return (PlotterAndExporterDefaultSettings)serializer.Deserialize(textReader);
            }
        }
    }
}
