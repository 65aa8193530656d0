namespace TELBEZO.RET.ModelCompare
{
  /// <summary>
  /// delegate used to report progress changes.
  /// </summary>
  /// <param name="sender">object</param>
  /// <param name="e">ProgressEventArgs</param>
  internal delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
