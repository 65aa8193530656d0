using System.Collections.Generic;

namespace TELBEZO.Util.LoggingTools
{
    /// <summary>The report built from the settings' parts (called so by TELBEZO.CIM.PointFileConverter).</summary>
    public partial class frmEventLoggingDSReport
    {
        public frmEventLoggingDSReport(string applicationName, EventLoggingDS eventLoggingDS, string reportName, bool autoHideColumnsWithNoData,
            List<string> bannerLines, string defaultShortFileNameNoExtension)
            : this(applicationName, new ReportViewerSettings(eventLoggingDS, reportName, autoHideColumnsWithNoData, bannerLines, defaultShortFileNameNoExtension))
        {
        }
    }
}
