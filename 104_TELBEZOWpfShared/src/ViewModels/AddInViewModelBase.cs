/*
 * Holds the progress state of an add-in view model as change-notified properties for binding.
 * UpdateProgressState picks one of three bands by percent: a negative value shows an indeterminate
 * bar, 0 to 99 shows a determinate bar at that value, and 100 or more hides the bar and cancel
 * button and passes an 11-second timeout to SetProgressMessages. That timeout starts _timer, and
 * Timer_Tick later swaps the message for MessageReady. FinishProgress and
 * HelperClass_ProgressEvent both feed UpdateProgressState, and setting AddIn also copies that
 * add-in's environment, exception handler and logger into their properties.
 */
using System;
using System.Windows;
using System.Windows.Threading;

using TELBEZO.Wpf.Shared.Exceptions;

using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Wpf.Shared.ViewModels
{
    public abstract partial class AddInViewModelBase : ViewModelBase, IAddInViewModelBase
    {
        #region Private Variables
        /// <summary>
        /// Shared by SetProgressMessages, which arms or disarms it, and Timer_Tick, which it
        /// raises; Dispose unhooks the handler.
        /// </summary>
        private readonly DispatcherTimer _timer;
        #endregion

        #region Public Properties
        /// <summary>
        /// Reads _addIn.Environment, ExceptionHandler and FileLogger right after storing, so
        /// assigning null throws at the first of those reads.
        /// </summary>
        public AddIn AddIn { get => _addIn; protected set { _addIn = value; RaisePropertyChanged(); AddInEnvironment = _addIn.Environment; ExceptionHandler = _addIn.ExceptionHandler; FileLogger = _addIn.FileLogger; } } AddIn _addIn;
        public AddInEnvironment AddInEnvironment { get => _addInEnvironment; protected set { _addInEnvironment = value; RaisePropertyChanged(); } } AddInEnvironment _addInEnvironment;

        // Cancellation
        public bool CancelRequested { get => _cancelRequested; set { _cancelRequested = value; RaisePropertyChanged(); } } bool _cancelRequested;
        public Visibility CancelVisibility { get => _cancelVisibility; set { _cancelVisibility = value; RaisePropertyChanged(); } } Visibility _cancelVisibility;

        // Progress Bar
        public bool IsProgressBarIndeterminate { get => _isProgressBarIndeterminate; set { _isProgressBarIndeterminate = value; RaisePropertyChanged(); } } bool _isProgressBarIndeterminate;
        public Visibility ProgressBarVisibility { get => _progressBarVisibility; set { _progressBarVisibility = value; RaisePropertyChanged(); } } Visibility _progressBarVisibility;
        public string ProgressDetail { get => _progressDetail; set { _progressDetail = value; RaisePropertyChanged(); } } string _progressDetail;
        public string ProgressMessage { get => _progressMessage; set { _progressMessage = value; RaisePropertyChanged(); } } string _progressMessage;
        public int ProgressPercent { get => _progressPercent; set { _progressPercent = value; RaisePropertyChanged(); } } int _progressPercent;

        #endregion Public Properties

        public override void Dispose()
        {
            base.Dispose();
            if (_timer != null)
            {
                _timer.Tick -= Timer_Tick;
            }
        }
        public void FinishProgress()  // Ends the progress bar...
        {
            // 101 lands in the 100-or-more band, hiding the bar and arming the reset timer; a
            // message equal to MessageFinished becomes MessageReady, any other message stays, and
            // the detail is cleared.
            UpdateProgressState(101, ProgressMessage == MessageFinished ? MessageReady : ProgressMessage, string.Empty);
            Ready = true;
        }
        public void UpdateProgressState(int progressPercent, string progressMessage, string progressDetail,
            bool forceUiUpdate = false, bool cancellable = false)
        {
            var timeout = 0;

            // For example -1 gives an indeterminate bar; only this band resets CancelRequested, so
            // each new indeterminate phase starts without a pending cancel.
            if (progressPercent < 0)
            {
                ProgressBarVisibility = Visibility.Visible;
                CancelVisibility = cancellable ? Visibility.Visible : Visibility.Collapsed;
                IsProgressBarIndeterminate = true;
                CancelRequested = false;
                RaisePropertyChanged(nameof(IsProgressBarIndeterminate));
            }
            else if (progressPercent < 100)
            {
                ProgressBarVisibility = Visibility.Visible;
                CancelVisibility = cancellable ? Visibility.Visible : Visibility.Collapsed;
                IsProgressBarIndeterminate = false;
                ProgressPercent = progressPercent;
                RaisePropertyChanged(nameof(IsProgressBarIndeterminate));
                RaisePropertyChanged(nameof(ProgressPercent));
            }
            else
            {
                ProgressBarVisibility = Visibility.Collapsed;
                CancelVisibility = Visibility.Collapsed;
                // 11000 ms, so the finished message stays for 11 seconds before Timer_Tick
                // replaces it.
                timeout = 11000;
            }

            RaisePropertyChanged(nameof(ProgressBarVisibility));
            RaisePropertyChanged(nameof(CancelVisibility));

            // Timeout is 0 in the two visible-bar bands, which disarms any reset still pending
            // from an earlier finish.
            SetProgressMessages(progressMessage, progressDetail, timeout);

            if (forceUiUpdate)
                UiHelpers.DoEvents();
        }
        protected void HelperClass_ProgressEvent(object sender, ProgressEventArgs e)
        {
            // Read before UpdateProgressState, because a negative percent clears CancelRequested
            // and would otherwise drop a request made during the previous step.
            bool cancel = e.Cancellable && this.CancelRequested;
            UpdateProgressState(e.ProgressPercent, e.ProgressMessage, e.ProgressDetail, e.ForceUiUpdate,
                e.Cancellable);
            // Hands the decision back through the event arguments after the UI state has been
            // updated.
            e.Cancel = cancel;
        }
        private void Timer_Tick(object d, EventArgs e)
        {
            // No timeout is passed, so SetProgressMessages disables the timer and the reset fires
            // only once.
            SetProgressMessages(MessageReady, string.Empty);
        }

        private void SetProgressMessages(string progressMessage, string progressDetail, int timeout = 0)
        {
            ProgressMessage = progressMessage;
            ProgressDetail = progressDetail;
            RaisePropertyChanged(nameof(ProgressMessage));
            RaisePropertyChanged(nameof(ProgressDetail));

            if (timeout > 0)
            {
                _timer.IsEnabled = true;
                // The millisecond value goes straight into the TimeSpan, e.g. 11000 becomes 11
                // seconds.
                _timer.Interval = new TimeSpan(days: 0, hours: 0, minutes: 0, seconds: 0, milliseconds: timeout);
                // Stop then Start restarts the countdown, so a second finish within 11 seconds
                // pushes the reset out again.
                _timer.Stop();
                _timer.Start();
            }
            else
            {
                _timer.IsEnabled = false;
            }
        }

    }
}
