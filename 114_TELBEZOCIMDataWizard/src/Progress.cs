namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// The method that will handle the event for progress
    /// </summary>
    /// <param name="sender">An object that indicates the sender of the event</param>
    /// <param name="e">The event arguments, including the progress value</param>
    internal delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
