using System;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Carries progress, messages and errors to listeners during sheet generation and lets a
    /// listener ask for cancellation.
    /// </summary>
    class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private bool _cancel;
        /// <summary>
        /// The only member with a public setter, so a handler can set it to true to request that
        /// generation stop.
        /// </summary>
        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private int _progressStep;
        /// <summary>
        /// Starts at -1, so a listener can tell no step has been reported yet from a real step
        /// number.
        /// </summary>
        public int ProgressStep
        {
            get { return _progressStep; }
            internal set { _progressStep = value; }
        }

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private string _message;
        public string Message
        {
            get { return _message; }
            // Message and details are settable only inside this assembly; handlers read them but
            // cannot change them.
            internal set { _message = value; }
        }

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private string _exceptionDetails;
        public string ExceptionDetails
        {
            get { return _exceptionDetails; }
            internal set { _exceptionDetails = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        internal ProgressEventArgs()
        {
            // Text members start as empty strings rather than null, so handlers can read them
            // without a null check.
            Cancel = false;
            ProgressStep = -1;
            Message = string.Empty;
            ExceptionDetails = string.Empty;
        }
    }
}
