namespace TELBEZO.Util.LoggingTools
{
    /// <summary>What <see cref="frmErrorsOrWarnings"/> shows.</summary>
    public class ErrorsOrWarningsViewerSettings
    {
        public ErrorsOrWarningsViewerSettings(EventLoggingDS myEventLoggingDS, string heading, string subHeading,
            bool showListViewErrors, bool showListViewWarnings, bool showWarningsIfErrors, bool showTreeViewErrors,
            bool saveToFile = false, string mySaveDialogFilter = null)
        {
            EventLoggingDS = myEventLoggingDS;
            Heading = heading;
            SubHeading = subHeading;
            ShowListViewErrors = showListViewErrors;
            ShowListViewWarnings = showListViewWarnings;
            ShowWarningsIfErrors = showWarningsIfErrors;
            ShowTreeViewErrors = showTreeViewErrors;
            SaveToFile = saveToFile;
            SaveDialogFilter = mySaveDialogFilter;
        }

        public EventLoggingDS EventLoggingDS { get; set; }
        public string Heading { get; set; }
        public string SubHeading { get; set; }
        public bool ShowListViewErrors { get; set; }
        public bool ShowListViewWarnings { get; set; }
        /// <summary>If false, warnings are left out of the list while there are errors.</summary>
        public bool ShowWarningsIfErrors { get; set; }
        public bool ShowTreeViewErrors { get; set; }
        /// <summary>The form offers to save the events to an XML file.</summary>
        public bool SaveToFile { get; set; }
        public string SaveDialogFilter { get; set; }
    }
}
