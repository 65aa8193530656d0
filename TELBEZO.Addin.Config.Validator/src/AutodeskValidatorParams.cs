namespace TELBEZO.Addin.Config.Validator
{
    /// <summary>
    /// The settings of one AutodeskValidator run, in the order LorreVia passes them.
    /// </summary>
    public class AutodeskValidatorParams
    {
        public AutodeskValidatorParams(int minAutodeskVersion, int maxAutodeskVersion, bool checkForRevit, bool checkForAutoCAD,
            string defaultMSPlatformVersion, bool previewOnly, bool quietMode, string logFileName)
        {
            MinAutodeskVersion = minAutodeskVersion;
            MaxAutodeskVersion = maxAutodeskVersion;
            CheckForRevit = checkForRevit;
            CheckForAutoCAD = checkForAutoCAD;
            DefaultMSPlatformVersion = defaultMSPlatformVersion;
            PreviewOnly = previewOnly;
            QuietMode = quietMode;
            LogFileName = logFileName;
        }

        // Autodesk product years (e.g. 2025) considered valid for auto-detection
        public int MinAutodeskVersion { get; }
        public int MaxAutodeskVersion { get; }
        public bool CheckForRevit { get; }
        public bool CheckForAutoCAD { get; }
        public string DefaultMSPlatformVersion { get; }
        // If true then identify invalid products but don't fix them
        public bool PreviewOnly { get; }
        // If true nothing is echoed to the console; the log file is written either way
        public bool QuietMode { get; }
        public string LogFileName { get; }
    }
}
