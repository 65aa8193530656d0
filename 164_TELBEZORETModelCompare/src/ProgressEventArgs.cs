/*
 * Carries one progress report (a percentage and the current item's name) together with a writable
 * Cancel flag; the constructor starts these at false, zero and an empty string.
 */
using System;
using System.Windows.Forms;

namespace TELBEZO.RET.ModelCompare
{
    internal partial class ProgressEventArgs : EventArgs
    {
        bool _cancel;
        int _progressPercent = 0;
        string _currentItem = String.Empty;

        internal ProgressEventArgs()
        {
            Cancel = false;
            ProgressPercent = 0;
            CurrentItem = String.Empty;
        }

        internal bool Cancel { get => _cancel; set => _cancel = value; }
        internal int ProgressPercent { get => _progressPercent; set => _progressPercent = value; }
        internal string CurrentItem { get => _currentItem; set => _currentItem = value; }
    }
}
