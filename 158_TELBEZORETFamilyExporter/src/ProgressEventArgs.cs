using System;

namespace TELBEZO.RET.FamilyExporter
{
    /// <summary>The arguments of a progress report (no caller in the tree reads any member).</summary>
    internal class ProgressEventArgs : EventArgs
    {
    }
}
