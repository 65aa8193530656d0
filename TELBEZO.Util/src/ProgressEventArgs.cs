using System;

namespace TELBEZO.Util
{
    /// <summary>
    /// Progress of a long step: percent (-1 = unknown), message and detail, whether the UI should be
    /// updated at once, and whether the step can be cancelled.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        private bool cancel;

        public ProgressEventArgs(bool forceUIUpdate = false, bool cancellable = false)
        {
            Cancellable = cancellable;
            ProgressPercent = -1;
            ProgressMessage = string.Empty;
            ProgressDetail = string.Empty;
            ForceUIUpdate = forceUIUpdate;
        }

        /// <summary>A step that can't be cancelled is never cancelled.</summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value && Cancellable; }
        }

        public bool Cancellable { get; private set; }

        public int ProgressPercent { get; set; }

        public string ProgressMessage { get; set; }

        public string ProgressDetail { get; set; }

        public bool ForceUIUpdate { get; set; }
    }
}
