using System.Collections.Generic;

namespace TELBEZO.Util.LoggingTools
{
    /// <summary>What <see cref="frmEventLoggingDSReport"/> shows.</summary>
    public class ReportViewerSettings
    {
        public ReportViewerSettings()
        {
        }

        public ReportViewerSettings(EventLoggingDS eventLoggingDS, string reportName, bool autoHideColumnsWithNoData,
            List<string> bannerLines = null, string defaultShortFileNameNoExtension = null, bool showSourceColumnBeforeMessage = false)
        {
            EventLoggingDS = eventLoggingDS;
            ReportName = reportName;
            AutoHideColumnsWithNoData = autoHideColumnsWithNoData;
            BannerLines = bannerLines;
            DefaultShortFileNameNoExtension = defaultShortFileNameNoExtension;
            ShowSourceColumnBeforeMessage = showSourceColumnBeforeMessage;
        }

        public EventLoggingDS EventLoggingDS { get; set; }
        public string ReportName { get; set; }
        public bool AutoHideColumnsWithNoData { get; set; }
        public List<string> BannerLines { get; set; }
        /// <summary>File name the save dialog proposes.</summary>
        public string DefaultShortFileNameNoExtension { get; set; }
        public bool ShowSourceColumnBeforeMessage { get; set; }
    }
}
