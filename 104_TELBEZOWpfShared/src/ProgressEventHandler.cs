namespace TELBEZO.Wpf.Shared
{
    /// <summary>
    /// Handler of progress events (see ProgressReporter). Taken from ProgressEventArgs.ShortCopy.cs, whose
    /// ProgressEventArgs only repeats the fuller one in ProgressEventArgs.cs.
    /// </summary>
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
