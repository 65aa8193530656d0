using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ACSMCOMPONENTS24Lib
{
    /// <summary>
    /// Provides top management utility functions to control the access of a given sheet set Data File.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("FF31D373-6F52-4E66-AFA3-2547DA803079")]
    public interface IAcSmSheetSetMgr
    {
        /// <summary>
        /// Opens a sheet set Data File for managed access
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AcSmDatabase OpenDatabase([In, MarshalAs(UnmanagedType.BStr)] string filename, [In] bool bFailIfAlreadyOpen = true);
        /// <summary>
        /// Closes a sheet set Data File opened by OpenDatabase
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close([In, MarshalAs(UnmanagedType.Interface)] AcSmDatabase db);
    }

}
