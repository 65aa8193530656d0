using TELBEZO.C3D.Shared.ViewModels;
using System.Runtime.CompilerServices;
using System.Windows.Threading;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    /// <summary>
    /// Every setter raises its own change notification; only Progress also forces the screen to
    /// refresh.
    /// </summary>
    internal class ProgressNotifier : CivilViewModelBase
    {
        private int _Max; //Total amount
        private int _Progress; //Elapsed progress
        private bool _IsIndeterminate; //true when progress bar is indeterminate
        private string _ProgressMessage;//Current process message

        /// <summary>
        /// Max Value progress bar.
        /// </summary>
        public int Max
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _Max;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                // No range check is made: Progress may pass Max if AddProgress is called more
                // times than the total given.
                _Max = value;
                this.RaisePropertyChanged(nameof(Max));
            }
        }
        /// <summary>
        /// Progression value progress bar.
        /// </summary>
        public int Progress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _Progress;
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set
            {
                _Progress = value;
                this.RaisePropertyChanged(nameof(Progress));

                //Force refresh WPF
                DispatcherFrame frame = new DispatcherFrame();
                // Queues a Render-priority callback that ends the nested frame, so PushFrame
                // returns only after pending layout and render work has run.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Render, new DispatcherOperationCallback(parameter => { frame.Continue = false; return null; }), null);
                // Blocks here pumping messages until the callback above clears Continue; this lets
                // the bar repaint while the caller keeps the UI thread busy.
                Dispatcher.PushFrame(frame);
            }
        }
        /// <summary>
        /// Specify if progress bar is indeterminate or not.
        /// </summary>
        public bool IsIndeterminate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _IsIndeterminate;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _IsIndeterminate = value;
                this.RaisePropertyChanged(nameof(IsIndeterminate));
            }
        }
        /// <summary>
        /// Message Associate to the Current progress.
        /// </summary>
        public string ProgressMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _ProgressMessage;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ProgressMessage = value;
                this.RaisePropertyChanged(nameof(ProgressMessage));
            }
        }

        /// <summary>
        /// To initialize the Progress Notifier.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize(int Max)
        {
            // Order matters: Max is set before Progress is reset, and resetting Progress already
            // triggers a redraw.
            IsIndeterminate = false;
            this.Max = Max;
            Progress = 0;
            ProgressMessage = "";
        }
        /// <summary>
        /// To increment progress of 1.
        /// </summary>
        /// <param name="ProgressMessage">To specify a new current message (optional)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddProgress(string ProgressMessage = null)
        {
            // A null message keeps the previous text; an empty string clears it.
            this.ProgressMessage = ProgressMessage ?? this.ProgressMessage;
            // Goes through the setter, so every increment pays for a forced redraw.
            Progress++;
        }
    }
}
