using System;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Class IntentionalException.
    /// </summary>
    /// <seealso cref="System.Exception" />
    // ReSharper disable once InconsistentNaming
    internal class IntentionalException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IntentionalException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        internal IntentionalException(string message) : base(message)
        {
        }
    }
}
