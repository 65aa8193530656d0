using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ACSMCOMPONENTS24Lib
{
    /// <summary>
    /// Represents a file reference within a Sheet Set Data File.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3F245520-4A52-4761-A6D6-626D6C000B2A")]
    public interface IAcSmFileReference : IAcSmPersist
    {
        /// <summary>
        /// Returns the referenced file name as a string marshalled from a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();
    }

}
