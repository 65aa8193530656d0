/*
 * COM interface declarations for the AutoCAD sheet set component library, through which sheet set
 * data is read and changed. A sheet set manager opens a database file. The database gives its
 * sheet set, and the sheet set lists its components, reports where new sheets go, and inserts or
 * imports sheets. Edits are bracketed by LockDb and UnlockDb on the database. Each interface is
 * matched to its native counterpart by its Guid, and calls go through the IUnknown vtable, so the
 * order of members decides which native slot each call reaches.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;
using Autodesk.AutoCAD.DatabaseServices;			
namespace ACSMCOMPONENTS22Lib
{
    /// <summary>
    /// Shared base for databases, subsets and sheet sets, giving each of them its owner and object
    /// id.
    /// </summary>
    [ComImport]
    [Guid("CAB5D298-692D-4566-BA6B-C4EACF43D16B")]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcSmComponent : IAcSmPersist
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmPersist GetOwner();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmObjectId GetObjectId();
    }
}

namespace ACSMCOMPONENTS22Lib
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    [Guid("DA3E973C-A311-4A7E-9773-DEE4686DBCA5")]
    public interface IAcSmDatabase : IAcSmComponent
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AcSmSheetSet GetSheetSet();
        /// <summary>
        /// Takes the object doing the editing. UnlockDb is later called with that same object; its
        /// bCommit of true, the default, keeps the changes, while false discards them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LockDb([MarshalAs(UnmanagedType.IUnknown), In] object pObject);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnlockDb([MarshalAs(UnmanagedType.IUnknown), In] object pObject, [In] bool bCommit = true);
    }
}

namespace ACSMCOMPONENTS22Lib
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    [Guid("65A96F53-69F7-4D14-84E2-DB213D6AA263")]
    public interface IAcSmEnumComponent
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmComponent Next();
    }
}

namespace ACSMCOMPONENTS22Lib
{
    [ComImport]
    [TypeIdentifier]
    [Guid("12E578CF-1E69-4A69-91C1-9A5121B4843C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcSmFileReference : IAcSmPersist
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();
    }
}

namespace ACSMCOMPONENTS22Lib
{
    [ComImport]
    [TypeIdentifier]
    [Guid("50DBAFB4-1D7E-41E0-B57B-4E7004411E24")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcSmObjectId
    {
        /// <summary>
        /// The handle comes back as a BSTR, which the marshaller turns into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHandle();
    }
}

namespace ACSMCOMPONENTS22Lib
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0579E111-EB20-4C07-AFD0-E377EBAE4D8E")]
    [TypeIdentifier]
    public interface IAcSmSheetSet : IAcSmSubset
    {
        /// <summary>
        /// GetObjectId, GetSheetEnumerator and InsertComponentAfter repeat signatures from the base
        /// interfaces, so calls made through an IAcSmSheetSet reference bind to these declarations
        /// rather than the inherited ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmObjectId GetObjectId();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmFileReference GetNewSheetLocation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmEnumComponent GetSheetEnumerator();
        /// <summary>
        /// Places newSheet before beforeComp, while InsertComponentAfter places it after afterComp.
        /// Both change the database, so they belong between LockDb and UnlockDb.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InsertComponent([MarshalAs(UnmanagedType.Interface), In] IAcSmComponent newSheet, [MarshalAs(UnmanagedType.Interface), In] IAcSmComponent beforeComp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InsertComponentAfter([MarshalAs(UnmanagedType.Interface), In] IAcSmComponent newSheet, [MarshalAs(UnmanagedType.Interface), In] IAcSmComponent afterComp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AcSmSheet ImportSheet([MarshalAs(UnmanagedType.Interface), In] AcSmAcDbLayoutReference pLayoutRef);
    }
}

namespace ACSMCOMPONENTS22Lib
{
    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9FF14A23-4053-4DB1-B547-5AB4F732FB4D")]
    public interface IAcSmSheetSetMgr
    {
        /// <summary>
        /// bFailIfAlreadyOpen defaults to true, so a call that omits it asks for failure when the
        /// file is already open. The returned database is the one later passed to Close.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AcSmDatabase OpenDatabase([MarshalAs(UnmanagedType.BStr), In] string filename, [In] bool bFailIfAlreadyOpen = true);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close([MarshalAs(UnmanagedType.Interface), In] AcSmDatabase db);
    }
}

namespace ACSMCOMPONENTS22Lib
{
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("D4ADEC12-8D0E-4C32-9361-B29E6C680D55")]
    [ComImport]
    public interface IAcSmSubset : IAcSmComponent
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmEnumComponent GetSheetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InsertComponentAfter([MarshalAs(UnmanagedType.Interface), In] IAcSmComponent newSheet, [MarshalAs(UnmanagedType.Interface), In] IAcSmComponent afterComp);
    }
}
