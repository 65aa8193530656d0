/*
 * Carries export progress from the exporter to its subscribers and carries a cancel request back
 * the other way. Only code in this assembly can create an instance or set the progress values. Any
 * subscriber can read them and can set Cancel and AbortCancel. The constructor starts every flag
 * at false, every percent at zero and every message at empty.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.PlotterAndExporter
{
    public partial class ExportProgressEventArgs : EventArgs
    {
        #region Member Variables

        // Indicates whether to cancel processing
        private bool _Cancel;

        // Indicates whether to abort a cancellation in progress (i.e. if we're waiting for
        // the end of a transaction to cancel
        private bool _AbortCancel;

        // Progress indicator of overall task
        private int _overallProgressPercent;
        /// <summary>
        /// Text shown next to the overall percent.
        /// </summary>
        private string _overallProgressMessage;

        // Progress indicator of current task
        private int _taskProgressPercent;
        /// <summary>
        /// Text shown next to the current task's percent.
        /// </summary>
        private string _taskProgressMessage;
        #endregion

        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ExportProgressEventArgs()
        {
            // The properties are set rather than the fields, so both messages start empty instead
            // of null.
            this.Cancel = false;
            this.OverallProgressPercent = 0;
            this.OverallProgressMessage = string.Empty;
            this.TaskProgressPercent = 0;
            this.TaskProgressMessage = string.Empty;
            this.AbortCancel = false;
        }
        #endregion

        #region Member properties
        /// <summary>
        /// A subscriber sets this to true to ask the export to stop. frmExportProgress only ever
        /// sets it to true.
        /// </summary>
        public bool Cancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Cancel; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Cancel = value; }
        }

        /// <summary>
        /// When true, a pending cancellation was refused. frmExportProgress resets it to false when
        /// it sees it.
        /// </summary>
        public bool AbortCancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _AbortCancel; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _AbortCancel = value; }
        }

        /// <summary>
        /// The setter is internal, so subscribers can only read this. frmExportProgress writes it
        /// straight into a ProgressBar whose range is the default 0 to 100.
        /// </summary>
        public int OverallProgressPercent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _overallProgressPercent; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set { _overallProgressPercent = value; }
        }

        public string OverallProgressMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _overallProgressMessage; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set { _overallProgressMessage = value; }
        }

        public int TaskProgressPercent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _taskProgressPercent; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set { _taskProgressPercent = value; }
        }

        public string TaskProgressMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _taskProgressMessage; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set { _taskProgressMessage = value; }
        }
        #endregion
    }
}
