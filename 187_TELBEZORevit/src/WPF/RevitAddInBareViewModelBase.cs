/*
 * Holds the progress and readiness state that WPF views bind to while a Revit add-in command runs.
 * A command opens a run with UpdateProgressState, library progress events reach it through
 * HelperClass_ProgressEvent, and FinishProgress closes it and sets Ready again. The progress
 * properties are plain fields, and UpdateProgressState and UpdateProgressDetail raise their change
 * notifications in one batch after setting them. A dispatcher timer clears the message and detail
 * some seconds after a finished run. Derived classes decide how a deferred command is held through
 * SetNextCommandToProcess, which a cancel request calls with null.
 */
using Autodesk.Revit.UI;
using TELBEZO.Util;
using System;
using System.Windows;
using System.Windows.Threading;
using static TELBEZO.Util.WPF.UIHelpers;

namespace TELBEZO.Revit.WPF
{
    public abstract class RevitAddInBareViewModelBase : TELBEZO.Util.WPF.ViewModelObject
    {
        #region Private declarations

        /// <summary>
        /// Created once in the constructor and afterwards only read through the
        /// AddInRevitCommandInfo property.
        /// </summary>
        private AddInRevitCommandInfo m_AddInRevitCommandInfo;
        // Declared in the base class to allow for prevention of ExternalEvent Garbage collection
        protected internal ExternalEvent m_ExternalEvent;
        private bool m_Ready = true;
        private bool m_CancelRequested = false;
        protected const string Waiting_For_Revit_Message = "Waiting for Revit..."; /*Do not localize*/
        protected const string Waiting_For_Revit_Detail = "If this is taking too long, please make sure that all Revit commands have been completed and Revit is in Modify mode. Also ensure that the current document is not read-only and you have enough permissions for making changes."; /*Do not localize*/
        #endregion

        #region Infrastructure

        /// <summary>
        /// The setters for these fields raise no change notification, so assigning one of the
        /// properties outside UpdateProgressState or UpdateProgressDetail does not refresh bound
        /// controls.
        /// </summary>
        private Visibility m_ProgressBarVisibility = Visibility.Collapsed;
        private Visibility m_CancelVisibility = Visibility.Collapsed;
        /// <summary>
        /// -1 matches the indeterminate branch of UpdateProgressState; determinate values run from
        /// 0 to 99.
        /// </summary>
        private int m_ProgressPercent = -1;
        private bool m_IsProgressBarIndeterminate = false;
        private string m_ProgressMessage = Waiting_For_Revit_Message;
        private string m_ProgressDetail = string.Empty;
        /// <summary>
        /// Armed only when a run finishes and disarmed by any other progress update; see
        /// UpdateProgressDetail.
        /// </summary>
        private DispatcherTimer m_ProgressDetailTimer = new DispatcherTimer();

        // Expose the AddInRevitCommandInfo for other applications to call this ViewModel directly
        protected internal AddInRevitCommandInfo AddInRevitCommandInfo => m_AddInRevitCommandInfo;

        public RevitAddInBareViewModelBase()
        {
            m_AddInRevitCommandInfo = new AddInRevitCommandInfo();
            // The tick calls UpdateProgressDetail with 0 ms, which clears both texts and disables
            // the timer, so each arming fires only once.
            m_ProgressDetailTimer.Tick += OnProgressDetailTimer_Tick;
        }

        #endregion

        #region Properties and Events

        public bool Ready
        {
            get => m_Ready;
            set
            {
                m_Ready = value;
                RaisePropertyChanged(nameof(Ready));
            }
        }

        /// <summary>
        /// Setting true drops any queued command through SetNextCommandToProcess(null), while
        /// setting false only stores the value; the change notification is raised by
        /// UpdateProgressState.
        /// </summary>
        public bool CancelRequested
        {
            get => m_CancelRequested;
            set
            {
                m_CancelRequested = value;
                if (m_CancelRequested)
                {
                    SetNextCommandToProcess(null);
                }
            }
        }

        public Visibility ProgressBarVisibility { get => m_ProgressBarVisibility; set => m_ProgressBarVisibility = value; }

        public Visibility CancelVisibility { get => m_CancelVisibility; set => m_CancelVisibility = value; }

        public int ProgressPercent { get => m_ProgressPercent; set => m_ProgressPercent = value; }

        public bool IsProgressBarIndeterminate { get => m_IsProgressBarIndeterminate; set => m_IsProgressBarIndeterminate = value; }

        public string ProgressMessage { get => m_ProgressMessage; set => m_ProgressMessage = value; }

        public string ProgressDetail { get => m_ProgressDetail; set => m_ProgressDetail = value; }

        #endregion

        #region ProgressBar

        private void OnProgressDetailTimer_Tick(object e, EventArgs o)
        {
            UpdateProgressDetail(string.Empty, 0, string.Empty);
        }

        // Method that hooks up to the Utils library progress events 
        protected void HelperClass_ProgressEvent(object sender, ProgressEventArgs e)
        {
            // A request to cancel is passed on only when the current step allows cancelling;
            // otherwise it stays pending until a new indeterminate phase clears it, so it is read
            // before UpdateProgressState.
            bool cancel = e.Cancellable && CancelRequested;
            UpdateProgressState(
                    e.ProgressPercent
                    , e.ProgressMessage
                    , e.ProgressDetail
                    , e.ForceUIUpdate
                    , e.Cancellable
                    );
            e.Cancel = cancel;
        }

        /// <summary>
        /// Passing 101 takes the finished branch, which hides the bar and cancel button and clears
        /// the text 11 seconds later. ProcessCommand opens every run with the first of these two
        /// messages, so when no progress event replaced it, message and detail are blanked at once
        /// instead of staying for those 11 seconds.
        /// </summary>
        public void FinishProgress()
        {
            const string resxPasswordutilityOutOfSync = "Password Utility out-of-sync";
            const string resxSampleQueriesFileDownloadAndUpgrade = "Sample Queries file download and upgrade";
            bool specialMessage = ProgressMessage == resxPasswordutilityOutOfSync ||
                                  ProgressMessage == resxSampleQueriesFileDownloadAndUpgrade;
            UpdateProgressState(
                    101
                    , specialMessage ? string.Empty : ProgressMessage
                    , specialMessage ? string.Empty : ProgressDetail
                    , false
                    , false
                    );
            // Restores the state that ProcessCommand cleared when the command started.
            Ready = true;
        }

        /// <summary>
        /// Picks one of three states from the percent: -1 gives a moving indeterminate bar, 45
        /// gives a determinate bar at 45, and 100 or 101 hides the bar. The cancel button follows
        /// the cancellable flag only while the bar is visible.
        /// </summary>
        public void UpdateProgressState(
                int progressPrecent, string progressMessage, string progressDetail
                , bool forceUIUpdate = false
                , bool cancellable = false)
        {
            int progressDetailClearInMS = 0;
            if (progressPrecent < 0) // 0 is a legit state
            {
                ProgressBarVisibility = Visibility.Visible;
                CancelVisibility = cancellable ? Visibility.Visible : Visibility.Collapsed;
                IsProgressBarIndeterminate = true;
                // A new indeterminate phase discards any pending cancel request; because the value
                // is false, the setter leaves the queued command alone.
                CancelRequested = false;
                RaisePropertyChanged(nameof(CancelRequested));
            }
            else if (progressPrecent < 100)
            {
                ProgressBarVisibility = Visibility.Visible;
                CancelVisibility = cancellable ? Visibility.Visible : Visibility.Collapsed;
                IsProgressBarIndeterminate = false;
                ProgressPercent = progressPrecent;
                RaisePropertyChanged(nameof(CancelRequested));
                RaisePropertyChanged(nameof(ProgressPercent));
            }
            else // >= 100
            {
                ProgressBarVisibility = Visibility.Collapsed;
                CancelVisibility = Visibility.Collapsed;
                // Only the finished state arms the clear timer, 11000 ms; the other branches pass
                // 0, which disarms a pending clear so the new text is not wiped.
                progressDetailClearInMS = 11000;
            }
            RaisePropertyChanged(nameof(ProgressBarVisibility));
            RaisePropertyChanged(nameof(CancelVisibility));
            RaisePropertyChanged(nameof(IsProgressBarIndeterminate));
            UpdateProgressDetail(progressMessage, progressDetailClearInMS, progressDetail);
            if (forceUIUpdate)
            {
                DoEvents(); // allow UI to update
            }
        }

        /// <summary>
        /// Sets and announces both texts, then either arms the one-shot clear timer or disarms it.
        /// </summary>
        private void UpdateProgressDetail(string message, int progressDetailClearInMS, string detail = null)
        {
            ProgressMessage = message;
            ProgressDetail = detail;
            RaisePropertyChanged(nameof(ProgressMessage));
            RaisePropertyChanged(nameof(ProgressDetail));
            if (progressDetailClearInMS > 0)
            {
                m_ProgressDetailTimer.IsEnabled = true;
                m_ProgressDetailTimer.Interval = new TimeSpan(0, 0, 0, 0, progressDetailClearInMS);
                // Stop followed by Start restarts the countdown, so a second finish within 11
                // seconds pushes the clear back a full interval.
                m_ProgressDetailTimer.Stop();
                m_ProgressDetailTimer.Start();
            }
            else
            {
                m_ProgressDetailTimer.IsEnabled = false;
            }
        }

        /// <summary>
        /// Receives the command that Execute defers when it may not run in another thread, and null
        /// when a cancel request drops it.
        /// </summary>
        protected internal abstract void SetNextCommandToProcess(RevitAddInRelayCommandBase commandToProcess);

        #endregion
    }
}
