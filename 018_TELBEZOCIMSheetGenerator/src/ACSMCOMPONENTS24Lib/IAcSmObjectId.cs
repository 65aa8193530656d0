/*
 * Gives a sheet set object's handle as text over COM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ACSMCOMPONENTS24Lib
{
    /// <summary>
    /// 'For internal use only'
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A1265F77-7F04-4C4D-91CF-740404156AB0")]
    public interface IAcSmObjectId
    {
        /// <summary>
        /// The native BSTR result is marshalled into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHandle();
    }

}
