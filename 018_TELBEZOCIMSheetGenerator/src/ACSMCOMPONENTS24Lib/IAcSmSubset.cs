/*
 * Declares a COM subset that can enumerate its components and insert one component after another.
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
    [Guid("3E020B92-D315-43CF-8CC2-101739158782")]
    public interface IAcSmSubset : IAcSmComponent
    {
        /// <summary>
        /// IAcSmSheetSet redeclares both methods with new, so the slot that runs depends on the
        /// reference type used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmEnumComponent GetSheetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InsertComponentAfter([In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent newSheet, [In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent afterComp);
    }

}
