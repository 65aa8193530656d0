/*
 * Base class for reporting progress: OnProgress writes the status, detail and percent into the
 * args it is given, then raises Progress.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class AddinHelper
    {
        public event ProgressEventHandler Progress;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnProgress(ProgressEventArgs args, string status, string detail, int progress)
        {
            args.ProgressMessage = status;
            args.ProgressDetail = detail;
            args.ProgressPercent = progress;
            // The caller's args object is changed in place, not copied. The sender is null, and
            // nothing happens when no handler is subscribed.
            Progress?.Invoke(null, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddinHelper()
        {
        }
    }
}
