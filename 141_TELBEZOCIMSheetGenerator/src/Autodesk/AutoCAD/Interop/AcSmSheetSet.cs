/*
 * Declares COM interfaces for a sheet set and its manager. The manager opens a sheet set database
 * from a file name and closes it. The sheet set enumerates its sheets, reports where new sheets
 * are placed, inserts components before or after others, imports a layout reference as a sheet and
 * removes sheets. IAcSmSheetSet derives from IAcSmSubset, which derives from IAcSmComponent, and
 * the runtime calls each method by its slot in declaration order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.Interop
{
	/// <summary>
	/// The IAcSmSheetSet interface
	/// Interface depends on Interface: 3E020B92-D315-43CF-8CC2-101739158782
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier,
	Guid("85AF8C40-BF76-4966-917A-B34739C5FFF3")]
	public interface IAcSmSheetSet : IAcSmSubset
	{
		/// <summary>
		/// Redeclaring a member that a base interface also has hides the inherited one, so a call
		/// through an IAcSmSheetSet reference binds to this declaration and its slot.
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
		/// The new component goes in front of beforeComp, while InsertComponentAfter below places
		/// it after afterComp.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InsertComponent([In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent newSheet, [In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent beforeComp);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InsertComponentAfter([In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent newSheet, [In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent afterComp);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AcSmSheet ImportSheet([In, MarshalAs(UnmanagedType.Interface)] AcSmAcDbLayoutReference pLayoutRef);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveSheet([MarshalAs(UnmanagedType.Interface)] AcSmSheet sheet);
	}

	/// <summary>
	/// The IAcSmSheetSetMgr interface
	/// </summary>
	[ComImport, TypeIdentifier, Guid("FF31D373-6F52-4E66-AFA3-2547DA803079"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAcSmSheetSetMgr
	{
		/// <summary>
		/// A caller that omits bFailIfAlreadyOpen passes true, compiled into the call site, and the
		/// file name is sent as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AcSmDatabase OpenDatabase([In, MarshalAs(UnmanagedType.BStr)] string filename, [In] bool bFailIfAlreadyOpen = true);
		/// <summary>
		/// Expects the AcSmDatabase instance that OpenDatabase returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Close([In, MarshalAs(UnmanagedType.Interface)] AcSmDatabase db);
	}

	/// <summary>
	/// The IAcSmSubset interface
	/// Interface depends on Interface: 50348BBF-D25A-4D6B-96AD-325E35219313
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
	Guid("3E020B92-D315-43CF-8CC2-101739158782"), TypeIdentifier]
	public interface IAcSmSubset : IAcSmComponent
	{
		/// <summary>
		/// IAcSmSheetSet redeclares this method and InsertComponentAfter, so the declaration a call
		/// binds to depends on the static type of the reference used.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAcSmEnumComponent GetSheetEnumerator();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InsertComponentAfter([In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent newSheet, [In, MarshalAs(UnmanagedType.Interface)] IAcSmComponent afterComp);
	}
}
