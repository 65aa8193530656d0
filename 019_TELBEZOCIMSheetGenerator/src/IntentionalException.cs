/*
 * An Exception subtype that only passes its message to the base.
 */
using System;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class IntentionalException : Exception
    {
        internal IntentionalException(string message)
            : base(message)
        {

        }
    }
}
