/*
 * Declares COM interfaces for reading a sheet set database. A component reports its owner and its
 * object id. A database yields its sheet set and can be locked and unlocked. An enumerator hands
 * out components one at a time. A file reference yields a file name, and an object id yields a
 * handle string. Each interface is IUnknown-based, so the runtime calls its methods by vtable slot
 * in declaration order, and reordering or inserting members changes which native method runs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.Interop
{
	/// <summary>
	/// The IAcSmComponent interface
	/// </summary>
	[ComImport, Guid("50348BBF-D25A-4D6B-96AD-325E35219313"), TypeIdentifier,
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAcSmComponent : IAcSmPersist
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAcSmPersist GetOwner();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAcSmObjectId GetObjectId();
	}

	/// <summary>
	/// The IAcSmDatabase interface
	/// Interface depends on Interface: 50348BBF-D25A-4D6B-96AD-325E35219313
	/// </summary>
	[ComImport, TypeIdentifier, Guid("D36738FC-9364-43E9-BE78-865E87B32661"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAcSmDatabase : IAcSmComponent
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AcSmSheetSet GetSheetSet();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void LockDb([In, MarshalAs(UnmanagedType.IUnknown)] object pObject);
		/// <summary>
		/// A caller that omits bCommit passes true, and C# compiles that default into each call
		/// site rather than reading it at run time.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UnlockDb([In, MarshalAs(UnmanagedType.IUnknown)] object pObject, [In] bool bCommit = true);
	}

	/// <summary>
	/// The IAcSmEnumComponent interface
	/// </summary>
	[ComImport, Guid("18509CA0-169A-4554-B954-96179381382E"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier]
	public interface IAcSmEnumComponent
	{
		/// <summary>
		/// The result comes back as a wrapped COM interface. Casting it to IAcSmSheetSet or another
		/// interface issues a QueryInterface, and the cast throws InvalidCastException if the
		/// object does not support that interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAcSmComponent Next();
	}

	/// <summary>
	/// The IAcSmFileReference interface
	/// </summary>
	[ComImport, Guid("3F245520-4A52-4761-A6D6-626D6C000B2A"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier]
	public interface IAcSmFileReference : IAcSmPersist
	{
		/// <summary>
		/// The marshaler converts the returned BSTR into a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetFileName();
	}

	/// <summary>
	/// The IAcSmObjectId interface
	/// </summary>
	[ComImport, Guid("A1265F77-7F04-4C4D-91CF-740404156AB0"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier]
	public interface IAcSmObjectId
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetHandle();
	}
}
