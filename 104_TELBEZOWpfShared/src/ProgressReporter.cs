/*
 * Lets derived classes publish progress through one static event shared by every reporter. Each
 * raise writes the new values into the given args and then calls the subscribers with a null
 * sender.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.Wpf.Shared;

public abstract class ProgressReporter
{
    public static event ProgressEventHandler ProgressEvent;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected static void RaiseProgressEvent(ProgressEventArgs e, string progressMessage, string progressDetail, int progressPercent)
    {
        e.ProgressMessage = progressMessage;
        e.ProgressDetail = progressDetail;
        e.ProgressPercent = progressPercent;
        // If there are no subscribers, nothing is called. Either way, the caller can read e.Cancel
        // afterwards.
        ProgressEvent?.Invoke(null, e);
    }

    /// <summary>
    /// Reports a new message and detail at the progress already reached.
    /// </summary>
    protected static void RaiseProgressEvent(ProgressEventArgs e, string progressMessage, string progressDetail)
    {
        RaiseProgressEvent(e, progressMessage, progressDetail, e.ProgressPercent);
    }
}
