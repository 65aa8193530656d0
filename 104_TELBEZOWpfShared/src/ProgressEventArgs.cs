/*
 * Carries one progress report from a reporter to its listeners: a message, a detail line, a
 * percentage and a cancel request. The constructor fixes whether the operation may be cancelled
 * and whether listeners should force a UI refresh. The report fields have internal setters, so
 * only this assembly fills them in, while any handler may set Cancel.
 */
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.Wpf.Shared;

public class ProgressEventArgs : EventArgs
{
    private bool BackingCancel;

    private bool BackingCancellable;

    private bool BackingForceUiUpdate;

    private string BackingProgressDetail;

    private string BackingProgressMessage;

    private int BackingProgressPercent;

    public bool Cancel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return BackingCancel;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            // Cancel only takes effect when Cancellable is true. For example, on args built with
            // cancellable false, setting Cancel to true leaves it false.
            BackingCancel = value && Cancellable;
        }
    }

    public bool Cancellable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return BackingCancellable;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            BackingCancellable = value;
        }
    }

    public bool ForceUiUpdate
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return BackingForceUiUpdate;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            BackingForceUiUpdate = value;
        }
    }

    public string ProgressDetail
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return BackingProgressDetail;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal set
        {
            BackingProgressDetail = value;
        }
    }

    public string ProgressMessage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return BackingProgressMessage;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal set
        {
            BackingProgressMessage = value;
        }
    }

    public int ProgressPercent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return BackingProgressPercent;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal set
        {
            BackingProgressPercent = value;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ProgressEventArgs(bool forceUiUpdate = false, bool cancellable = false)
    {
        Cancel = false;
        Cancellable = cancellable;
        // A value of -1 means no percentage has been reported yet. The three-argument raise keeps
        // this value until a caller supplies a percentage.
        ProgressPercent = -1;
        ProgressMessage = string.Empty;
        ProgressDetail = string.Empty;
        ForceUiUpdate = forceUiUpdate;
    }
}
