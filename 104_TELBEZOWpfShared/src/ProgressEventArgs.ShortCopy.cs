namespace TELBEZO.Wpf.Shared
{
    using System;

    /// <summary>
    /// The event arguments for any progress event.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// The completion percentage.
        /// </summary>
        public int ProgressPercent { get; set; }

        /// <summary>
        /// The current message pertaining to the current progress percentage.
        /// </summary>
        public string ProgressMessage { get; set; }

        /// <summary>
        /// The current details pertaining to the current progress percentage.
        /// </summary>
        public string ProgressDetail { get; set; }
    }

    /// <summary>
    /// A delegate for the handling of events that can mark progress (for example, a progress
    /// bar in the UI)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
