/*
 * Declares COM interop views of AutoCAD sheet set objects so managed code can open a sheet set
 * database through IAcSmSheetSetMgr, walk a sheet set's components with an IAcSmEnumComponent,
 * read file names and object handles as strings, and insert or import sheets. Every interface is
 * IUnknown-based and marked TypeIdentifier, so the runtime matches each one to its equivalent
 * interop type by Guid rather than by assembly.
 */
using System.Runtime.InteropServices;

namespace ACSMCOMPONENTS23Lib
{
    [ComImport, Guid("209A5D14-4424-4FFD-8487-AB82481592FE"), TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcSmComponent : IAcSmPersist
    {
        /// <summary>
        /// Member order sets the vtable slots of IUnknown-based COM interfaces, so reordering or
        /// removing declarations here shifts which native method each call reaches.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IAcSmPersist GetOwner();

        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmObjectId GetObjectId();
    }

    [ComImport, Guid("30EE79ED-9CCC-4915-94F8-797F5387AD4D"), TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcSmEnumComponent
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmComponent Next();
    }

    [ComImport, Guid("C8FDEE83-9ED4-45DE-B5AB-DEBFBAAE9871"), TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcSmFileReference : IAcSmPersist
    {
        /// <summary>
        /// The BStr marshaling turns the returned COM BSTR into a managed string and frees the
        /// native copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier, Guid("1A727360-DB5B-4FB9-9D3E-74FBA29CB723")]
    public interface IAcSmObjectId
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHandle();
    }

    [ComImport, Guid("9059EDB6-5909-43BD-B37E-630EA62EE783"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier]
    public interface IAcSmSheetSet : IAcSmSubset
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        new IAcSmObjectId GetObjectId();
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmFileReference GetNewSheetLocation();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IAcSmEnumComponent GetSheetEnumerator();
        /// <summary>
        /// InsertComponent takes the component to place before, while InsertComponentAfter takes
        /// the one to place after.
        /// </summary>
        void InsertComponent([In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent newSheet, [In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent beforeComp);
        new void InsertComponentAfter([In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent newSheet, [In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent afterComp);
        /// <summary>
        /// ImportSheet takes a layout reference and returns the resulting AcSmSheet.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AcSmSheet ImportSheet([In, MarshalAs(UnmanagedType.Interface)] AcSmAcDbLayoutReference pLayoutRef);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier, Guid("9890DE7F-FC78-416F-8F9B-397F38CF912F")]
    public interface IAcSmSheetSetMgr
    {
        /// <summary>
        /// Callers that omit bFailIfAlreadyOpen send true to the native method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AcSmDatabase OpenDatabase([In, MarshalAs(UnmanagedType.BStr)] string filename, [In] bool bFailIfAlreadyOpen = true);
        void Close([In, MarshalAs(UnmanagedType.Interface)] AcSmDatabase db);
    }

    [ComImport, TypeIdentifier, Guid("0B9E243B-83EA-46C6-AAB0-5F36EB6BB39B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcSmSubset : IAcSmComponent
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmEnumComponent GetSheetEnumerator();
        void InsertComponentAfter([In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent newSheet, [In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent afterComp);
    }
}
