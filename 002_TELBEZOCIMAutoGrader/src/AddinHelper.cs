using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.AutoGrader
{
    // add-in methods

    internal class AddinHelper
    {
        // events

        public static event ProgressEventHandler ProgressEvent; // this needs to be high up in the call chain because it is shared across threads

        // methods

        internal static void RaiseProgressEvent(ProgressEventArgs e, string progressMessage, string progressDetail, int progressPercent)
        {
            // The same args object is reused across calls, so each raise overwrites the previous
            // message, detail and percent.
            e.ProgressMessage = progressMessage;
            e.ProgressDetail = progressDetail;
            e.ProgressPercent = progressPercent;

            // Sender is always null because the event is static; no subscribers means nothing
            // happens.
            ProgressEvent?.Invoke(null, e);
        }
    }

}
