/*
 * An exception type that carries only a message; its constructor calls RuntimeGuard.Initialize
 * before it returns.
 */
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class IntentionalException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal IntentionalException(string message) : base(message)
        {
            RuntimeGuard.Initialize();
        }
    }
}
