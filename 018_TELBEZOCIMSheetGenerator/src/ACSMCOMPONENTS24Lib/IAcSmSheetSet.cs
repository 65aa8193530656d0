/*
 * Declares the COM calls on a sheet set: its object id, where new sheets go, enumerating sheets,
 * inserting components, importing a layout as a sheet and removing a sheet.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ACSMCOMPONENTS24Lib
{
    /// <summary>
    /// Represents an object that provides access to the data in a sheet set Data File.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("85AF8C40-BF76-4966-917A-B34739C5FFF3")]
    public interface IAcSmSheetSet : IAcSmSubset
    {
        /// <summary>
        /// The new keyword gives this interface its own GetObjectId slot instead of reusing the
        /// inherited one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IAcSmObjectId GetObjectId();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmFileReference GetNewSheetLocation();

        /// <summary>
        /// Hides IAcSmSubset.GetSheetEnumerator, so calls made through an IAcSmSheetSet reference
        /// use this slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IAcSmEnumComponent GetSheetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void InsertComponent([In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent newSheet, [In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent beforeComp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        new void InsertComponentAfter([In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent newSheet, [In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent afterComp);

        /// <summary>
        /// Takes a layout reference and returns the AcSmSheet created from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AcSmSheet ImportSheet([In, MarshalAs(UnmanagedType.Interface)] AcSmAcDbLayoutReference pLayoutRef);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveSheet([MarshalAs(UnmanagedType.Interface)] AcSmSheet sheet);
    }

}
