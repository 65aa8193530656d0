using System.Windows.Threading;

namespace TELBEZO.Util.WPF
{
    public static class UIHelpers
    {
        /// <summary>
        /// Lets the dispatcher of the current thread run all work queued above background priority
        /// (layout, rendering, input), so the window updates during a long job on the UI thread.
        /// </summary>
        public static void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(f =>
            {
                ((DispatcherFrame)f).Continue = false;
                return null;
            }), frame);
            Dispatcher.PushFrame(frame);
        }
    }
}
