using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ACSMCOMPONENTS24Lib
{
    /// <summary>
    /// Represents an object that provides the  access and locking function to the Sheet Set Data File.  
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("D36738FC-9364-43E9-BE78-865E87B32661")]
    public interface IAcSmDatabase : IAcSmComponent
    {
        /// <summary>
        /// Returns the root sheet set held by this database.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AcSmSheetSet GetSheetSet();
        /// <summary>
        /// Locks the data file for editing on behalf of the given object; changes made without a
        /// lock are expected to fail.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LockDb([In, MarshalAs(UnmanagedType.IUnknown)] Object pObject);
        /// <summary>
        /// Pass the same object given to LockDb; bCommit defaults to true, so omitting it keeps the
        /// changes rather than discarding them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnlockDb([In, MarshalAs(UnmanagedType.IUnknown)] Object pObject, [In] bool bCommit = true);
    }

}
