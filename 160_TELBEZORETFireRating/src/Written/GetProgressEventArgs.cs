using System;

namespace TELBEZO.RET.FireRating
{
    /// <summary>
    /// What a fire-rating job reports while it runs: a message and how far it has come (0 to 100).
    /// </summary>
    internal class GetProgressEventArgs : EventArgs
    {
        internal string ProgressMessage { get; private set; } = string.Empty;

        internal int PercentComplete { get; private set; }

        internal void SetProgressMessage(string message)
        {
            ProgressMessage = message;
        }

        internal void SetPercentComplete(int percentComplete)
        {
            PercentComplete = percentComplete;
        }
    }
}
