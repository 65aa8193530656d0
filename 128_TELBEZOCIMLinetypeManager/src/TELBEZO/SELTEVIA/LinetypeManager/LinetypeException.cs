using System;

namespace TELBEZO.SELTEVIA.LinetypeManager
{
    /// <summary>
    /// Error when parsing linetype file
    /// </summary>
    internal class LinetypeException : Exception
    {
        /// <summary>
        /// Carries a parse failure message so the loader can record the entry as skipped.
        /// </summary>
        internal LinetypeException(string l)
            : base(l)
        {
        }
    }
}
