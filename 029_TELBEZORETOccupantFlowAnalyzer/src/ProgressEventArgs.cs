/*
 * Carries a progress value and a message from a running task to event handlers; both start at 0
 * and empty, and only code in this assembly can change them.
 */
using System;
using System.Runtime.CompilerServices;
namespace TELBEZO.RET.OccupantFlowAnalyzer
{
  internal partial class ProgressEventArgs : EventArgs
  {
    private int progress;
    private string message;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal ProgressEventArgs()
    {
      Cancel = false;
      SetProgress(0);
      SetMessage(string.Empty);
    }
    /// <summary>
    /// The only member a handler can write; it starts as false.
    /// </summary>
    public bool Cancel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetProgress()
    {
      return progress;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetProgress(int value)
    {
      progress = value;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetMessage()
    {
      return message;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetMessage(string value)
    {
      message = value;
    }
  }
}
