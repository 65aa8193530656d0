/*
 * Provides a base for WPF view models that refuses to construct without a valid license and
 * publishes progress-bar, cancel-button and status-message state through property change
 * notifications. ReportProgress sorts each call by percent into one of three states:
 * indeterminate, determinate, or finished. A finished call hides the bar and starts a timer, and
 * each later tick puts the status message back to the ready text. OnProgress lets a view model
 * subscribe to progress events and forward them, and ClearProgress ends a run. A separate
 * converter negates booleans for bindings.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;

using TELBEZO.RET.AppLicensing;

using DBTextLite;

namespace TELBEZO.CIM.DataWizard
{
    internal abstract class ViewModelBase : System.ComponentModel.INotifyPropertyChanged
    {
        internal LicenseManager m_licenseManager;
        internal bool m_isBusy;
        internal DispatcherTimer m_outputTimer = new DispatcherTimer();

        private bool m_bReady = true;
        private Visibility m_progressBarVisible = Visibility.Collapsed;
        private Visibility m_cancelVisible = Visibility.Collapsed;
        /// <summary>
        /// -1 means no determinate value has been reported yet.
        /// </summary>
        private int m_progressPercent = -1;
        private bool m_isIndeterminate;
        private string m_sProgressMessage = TextLiteE.StatusReady;
        private string m_sProgressDetails = string.Empty;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        internal ViewModelBase()
        {
            #region m_licenseManager
            bool licenseValid = false;
            // CheckLicense fills both the manager and the flag, so a failed check throws here and
            // no derived view model can be created.
            Common.CheckLicense(ref m_licenseManager, ref licenseValid);
            if (!licenseValid)
            {
                throw new Exception(TextLiteE.LicenseInvalid);
            }
            #endregion

            // The tick handler is attached once per instance, and SendMessageToOutputWindow only
            // turns the timer on and off afterwards.
            m_outputTimer.Tick += new EventHandler(OutputTimer_Tick);
        }

        internal void NotifyPropertyChanged(string sPropertyName)
        {
            // http://msdn.microsoft.com/en-us/library/ms743695.aspx

            // If a property is invalidated with null or empty string, WPF will invalidate ALL properties on
            // the object. Here, we are merely notifying a particular property has changed.
            this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(sPropertyName));
        }

        public System.Windows.Visibility LicensingVisibility
        {
            get
            {
                // In the free edition, licensing controls are collapsed.
                if (Common.IsFree())
                {
                    return System.Windows.Visibility.Collapsed;
                }
                return System.Windows.Visibility.Visible;
            }
        }
        public bool Ready
        {
            get { return m_bReady; }
            set { m_bReady = value; NotifyPropertyChanged(TextLiteE.StatusReady); }
        }

        public Visibility ProgressBarVisibility
        {
            get { return m_progressBarVisible; }
            // This setter and the other progress setters raise no notification themselves;
            // ReportProgress raises the grouped names after setting them.
            set { m_progressBarVisible = value; }
        }

        public Visibility CancelVisibility
        {
            get { return m_cancelVisible; }
            set { m_cancelVisible = value; }
        }

        public int ProgressPercent
        {
            get { return m_progressPercent; }
            set { m_progressPercent = value; }
        }

        public bool IsProgressBarIndeterminate
        {
            get { return m_isIndeterminate; }
            set { m_isIndeterminate = value; }
        }

        public string ProgressMessage
        {
            get { return m_sProgressMessage; }
            set { m_sProgressMessage = value; }
        }

        public string ProgressDetail
        {
            get { return m_sProgressDetails; }
            set { m_sProgressDetails = value; }
        }
        private void OutputTimer_Tick(object sender, EventArgs e)
        {
            SendMessageToOutputWindow(TextLiteE.StatusReady, string.Empty, 0);
        }

        /// <summary>
        /// Event fields are passed to ReportProgress by position, so ShowIndeterminateProgress
        /// fills the AllowDoEvents parameter and CancelationEnabled fills AllowUserCancel.
        /// </summary>
        protected void OnProgress(object sender, ProgressEventArgs e)
        {
            ReportProgress(e.ProgressPercent,
                                e.ProgressMessage,
                                e.ProgressDetail,
                                e.ShowIndeterminateProgress,
                                e.CancelationEnabled);
        }

        // progress indicator
        public void ClearProgress()
        {
            // 101 lands in the percent of 100 or more branch, which hides the bar and cancel
            // button and starts the delayed reset of the message.
            ReportProgress(101, TextLiteE.StatusReady, string.Empty, false);
            Ready = true;
        }

        // progress indicator
        public void ReportProgress(int percent, string progressMessage, string progressDetail, bool AllowDoEvents = false, bool AllowUserCancel = false)
        {
            // A timeout of 0 disables the timer, so in-progress messages stay until the next call.
            int timeoutMS = 0;
            // For example, percent -1 shows a visible, indeterminate bar whose value is left as it
            // was.
            if (percent < 0)
            {
                ProgressBarVisibility = Visibility.Visible;
                if (AllowUserCancel)
                {
                    CancelVisibility = Visibility.Visible;
                }
                else
                {
                    CancelVisibility = Visibility.Collapsed;
                }
                IsProgressBarIndeterminate = true;
                // m_isBusy is cleared only on this indeterminate path.
                m_isBusy = false;
                NotifyPropertyChanged(TextLiteE.ProgressStateName);
            }
            else if (percent < 100)
            {
                ProgressBarVisibility = Visibility.Visible;
                if (AllowUserCancel)
                {
                    CancelVisibility = Visibility.Visible;
                }
                else
                {
                    CancelVisibility = Visibility.Collapsed;
                }
                IsProgressBarIndeterminate = false;
                // For example, 40 shows a determinate bar at 40 and notifies both the state and
                // the value.
                ProgressPercent = percent;
                NotifyPropertyChanged(TextLiteE.ProgressStateName);
                NotifyPropertyChanged(TextLiteE.ProgressValueName);
            }
            else
            {
                ProgressBarVisibility = Visibility.Collapsed;
                CancelVisibility = Visibility.Collapsed;
                // After 11000 ms the timer tick replaces the final message with the ready text and
                // an empty detail.
                timeoutMS = 11000;
            }
            NotifyPropertyChanged(TextLiteE.ProgressBarName);
            NotifyPropertyChanged(TextLiteE.CancelName);
            SendMessageToOutputWindow(progressMessage, progressDetail, timeoutMS);
            if (AllowDoEvents)
            {
                // DoEvents runs only when the caller asks for it.
                UIHelpers.DoEvents();
            }
        }
        private void SendMessageToOutputWindow(string msg, string detail, int timeoutMS = 0)
        {
            this.ProgressMessage = msg;
            this.ProgressDetail = detail;
            NotifyPropertyChanged(TextLiteE.MessageName);
            NotifyPropertyChanged(TextLiteE.DetailName);
            if (timeoutMS > 0)
            {
                // Setting the interval and calling Stop before Start restarts the countdown, so a
                // new final message gets the full interval even if an earlier countdown was still
                // running.
                m_outputTimer.IsEnabled = true;
                m_outputTimer.Interval = new TimeSpan(0, 0, 0, 0, timeoutMS);
                m_outputTimer.Stop();
                m_outputTimer.Start();
            }
            else
            {
                // Disabling the timer here cancels any pending reset, so a message reported after
                // a finished one is not overwritten by the earlier countdown.
                m_outputTimer.IsEnabled = false;
            }

        }
    }

    /// <summary>
    /// Lets a binding show the opposite of a boolean, for example enabling a control while a flag
    /// is false.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(bool))]
    public class InverseBooleanConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only bool targets are accepted, and the cast below throws if the value is not a
            // bool.
            if (targetType != typeof(bool))
                throw new InvalidOperationException(TextLiteE.BooleanTargetError);

            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(bool))
                throw new InvalidOperationException(TextLiteE.BooleanTargetError);

            // ConvertBack applies the same negation, so two-way bindings round-trip the original
            // value.
            return !(bool)value;
        }
    }
}
