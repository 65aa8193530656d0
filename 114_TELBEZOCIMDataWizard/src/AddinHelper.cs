/*
 * Carries progress reports from static helper code to subscribers. A caller creates one
 * ProgressEventArgs and passes it to OnProgressEvent with each update, which raises the static
 * ProgressEvent with a null sender. Because the same args object is reused, a handler that sets
 * Cancel leaves that request visible to the caller after the call returns.
 */
using System;

namespace TELBEZO.CIM.DataWizard
{
    partial class AddinHelper
    {
        internal static event ProgressEventHandler ProgressEvent;

        protected static void OnProgressEvent(
            ProgressEventArgs progressArgs, string message, string detail, int percent
            )
        {
            progressArgs.ProgressMessage = message;
            progressArgs.ProgressDetail = detail;
            progressArgs.ProgressPercent = percent;

            // The null-conditional invoke means nothing happens when no handler is attached.
            ProgressEvent?.Invoke(null, progressArgs);
        }
    }

    internal class ProgressEventArgs : EventArgs
    {
        bool _cancel;

        internal ProgressEventArgs(bool showIndeterminateProgress = false, bool cancelationEnabled = false)
        {
            this.Cancel = false;
            this.CancelationEnabled = cancelationEnabled;
            // -1 marks that no percent has been reported yet.
            this.ProgressPercent = -1;
            this.ProgressMessage = string.Empty;
            this.ProgressDetail = string.Empty;
            this.ShowIndeterminateProgress = showIndeterminateProgress;
        }

        public bool Cancel
        {
            get { return _cancel; }
            // A cancel request is stored only when cancelation was enabled at construction;
            // otherwise Cancel stays false.
            set { _cancel = value && this.CancelationEnabled; }
        }
        public bool CancelationEnabled { get; private set; }
        public int ProgressPercent { get; internal set; }
        public string ProgressMessage { get; internal set; }
        public string ProgressDetail { get; internal set; }
        public bool ShowIndeterminateProgress { get; private set; }
    }
}
