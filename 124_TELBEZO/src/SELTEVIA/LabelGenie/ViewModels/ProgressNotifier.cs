/*
 * Tracks a step count, its ceiling and a status message for a progress display, raising a property
 * change for each. SetMax puts the display into a definite range and resets the count and message,
 * then each NextAction call advances the count by one. Every advance pumps the current dispatcher
 * until its render-priority work has run, so the display repaints even while the caller keeps the
 * thread busy.
 */
using System.Windows.Threading;

namespace TELBEZO.SELTEVIA.LabelGenie.ViewModels
{
    class ProgressNotifier : ViewModelBase
    {
        private int max = 1;
        private int progress;
        private bool isIndeterminate;
        private string progressMessage;

        public int Max
        {
            get { return max; }
            private set
            {
                max = value;
                RaisePropertyChanged("Max");
            }
        }

        public int Progress
        {
            get { return progress; }
            private set
            {
                progress = value;
                RaisePropertyChanged("Progress");

                //When we hit a progess change, call Dispatcher.Render synchronously - UI will update
                var frame = new DispatcherFrame();
                // Queues a render-priority callback that only ends the frame, so the nested loop
                // started below first runs pending layout and rendering work.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Render, new DispatcherOperationCallback(delegate(object parameter)
                {
                    frame.Continue = false;
                    return null;
                }), null);
                // Blocks here in a nested message loop until the callback clears Continue; it uses
                // the calling thread's dispatcher, so it only repaints the UI when called on the
                // UI thread.
                Dispatcher.PushFrame(frame);
            }
        }

        public bool IsIndeterminate
        {
            get { return isIndeterminate; }
            set
            {
                isIndeterminate = value;
                RaisePropertyChanged("IsIndeterminate");
            }
        }

        public string ProgressMessage
        {
            get { return progressMessage; }
            private set
            {
                progressMessage = value;
                RaisePropertyChanged("ProgressMessage");
            }
        }

        public void SetMax(int newMax)
        {
            IsIndeterminate = false;
            Max = newMax;
            // Assigning Progress here also pumps the dispatcher once.
            Progress = 0;
            ProgressMessage = "";
        }

        public void NextAction(string message = null)
        {
            // A null message keeps the previous text, so NextAction() after NextAction("Loading")
            // still shows "Loading".
            ProgressMessage = message ?? ProgressMessage;
            // Nothing caps the count at Max.
            Progress += 1;
        }
    }
}
