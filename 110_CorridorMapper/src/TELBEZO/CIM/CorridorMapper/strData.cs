namespace TELBEZO.CIM.CorridorMapper
{
    /// <summary>
    /// The rename wizard's texts: its labels, messages and the addresses of its feature requests and
    /// bug reports (written from their names).
    /// </summary>
    internal static class strData
    {
        internal const string AboutError = "The about window cannot be shown.";
        internal const string AboutText = "About";
        internal const string AboutToolTip = "About Corridor Mapper";
        internal const string AllButtonText = "All";
        internal const string CloseButtonText = "Close";
        internal const string DevText = "Development";
        internal const string ExitText = "Exit";
        internal const string ExitToolTip = "Close the window";
        internal const string FeatureLinesRenamed = "\nThe feature lines were renamed.";
        internal const string FeatureRequestError = "The feature request cannot be opened.";
        internal const string FeatureRequestTarget = "mailto:support@telbezo.example";
        internal const string FeatureRequestText = "Request a feature";
        internal const string GetText = "Get";
        internal const string LicensingError = "The licensing cannot be changed.";
        internal const string LicensingText = "Licensing";
        internal const string LicensingToolTip = "Change the licensing";
        internal const string MaintainText = "Maintain";
        internal const string MaintenancePlanText = "Maintenance plan";
        internal const string MessageTitle = "Corridor Mapper";
        internal const string NoFeatureLinesSelected = "No feature lines were selected.";
        internal const string OneByOneButtonText = "One by one";
        internal const string OptionsError = "The options cannot be shown.";
        internal const string OptionsFormError = "The options window cannot be shown.";
        internal const string OptionsText = "Options";
        internal const string OptionsToolTip = "Corridor Mapper options";
        internal const string RenameText = "Rename";
        internal const string ReportBugError = "The bug report cannot be opened.";
        internal const string ReportBugTarget = "mailto:bugs@telbezo.example";
        internal const string ReportBugText = "Report a bug";
        internal const string SaveSettingsError = "The window settings cannot be saved.";
        internal const string SelectLayerMessage = "Select the name to give the feature lines.";
        internal const string SelectSingleFeatureLine = "Select a single feature line.";
        internal const string SupportText = "Support";
        internal const string TechSpecsText = "Technical specifications";
        internal const string TrialDaysText = "Trial days";
        internal const string UserGuideError = "The user guide cannot be shown.";
        internal const string UserGuideText = "User guide";
        internal const string UserGuideToolTip = "Show the user guide";
        internal const string VideosError = "The videos cannot be shown.";
        internal const string VideosText = "Videos";
        internal const string WhatsNewText = "What's new";
    }
}
