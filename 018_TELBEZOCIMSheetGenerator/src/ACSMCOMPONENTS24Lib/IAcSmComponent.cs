/*
 * Exposes a sheet set component's owner and object id through a COM interface called by vtable
 * slot, not by name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ACSMCOMPONENTS24Lib
{
    /// <summary>
    /// The base interface for all sheet set components
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("50348BBF-D25A-4D6B-96AD-325E35219313")]
    public interface IAcSmComponent : IAcSmPersist
    {
        /// <summary>
        /// Slots follow the order of declaration, so moving these two methods changes which native
        /// call runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmPersist GetOwner();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmObjectId GetObjectId();
    }

}
