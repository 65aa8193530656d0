using System;

namespace TELBEZO.CIM.AutoGrader
{
    // the ProgressEvents need to be higher up the chain than the ProgressMessages (which can reside in each model)
    // because the UI changes lie with the command

    internal class ProgressEventArgs : EventArgs
    {
        private bool _Cancel;

        /// <summary>
        /// Percent defaults to -1, matching the value passed when a command starts.
        /// </summary>
        internal ProgressEventArgs(bool forceUIUpdate = false, bool cancellable = false)
        {
            // set the defaults
            Cancel = false;
            Cancellable = cancellable;
            ProgressPercent = -1;
            ProgressMessage = string.Empty;
            ProgressDetail = string.Empty;
            ForceUIUpdate = forceUIUpdate;
        }

        // properties

        public bool Cancel
        {
            get
            {
                return _Cancel;
            }
            set
            {
                // Cancel can only become true when Cancellable is true; setting it on a
                // non-cancellable args object leaves it false.
                _Cancel = value && Cancellable;
            }
        } // don't cancel if can't cancel

        public bool Cancellable { get; private set; }

        public int ProgressPercent { get; internal set; }

        public string ProgressMessage { get; internal set; }

        public string ProgressDetail { get; internal set; }

        public bool ForceUIUpdate { get; private set; }
    }
}
