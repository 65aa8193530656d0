using System;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>Written from its callers: progress of GetProjectData; a handler sets Cancel to stop the run.</summary>
    public class GetProjectDataProgressEventArgs : EventArgs
    {
        public GetProjectDataProgressEventArgs(string progressMessage, int progressPercent)
        {
            ProgressMessage = progressMessage;
            ProgressPercent = progressPercent;
        }

        public string ProgressMessage { get; private set; }
        public int ProgressPercent { get; private set; }
        public bool Cancel { get; set; }
    }

    /// <summary>Written from its callers: end of GetProjectData, with the data read or the reason it stopped.</summary>
    public class GetProjectDataCompletedEventArgs : EventArgs
    {
        public GetProjectDataCompletedEventArgs(DashboardDS dashboardDS, bool canceled, Exception error)
        {
            DashboardDS = dashboardDS;
            GetProjectDataCanceled = canceled;
            Error = error;
        }

        public DashboardDS DashboardDS { get; private set; }
        public bool GetProjectDataCanceled { get; private set; }
        public Exception Error { get; private set; }
    }
}
