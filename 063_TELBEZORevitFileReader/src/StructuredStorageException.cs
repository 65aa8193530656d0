/*
 * Exception type with the three usual constructors (none, a message, or a message plus an inner
 * exception), each passing straight to the base Exception constructor.
 */
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FileReader
{
    internal class StructuredStorageException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StructuredStorageException() : base() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StructuredStorageException(string msg) : base(msg) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StructuredStorageException(string msg, Exception ex) : base(msg, ex) { }
    } 
}
