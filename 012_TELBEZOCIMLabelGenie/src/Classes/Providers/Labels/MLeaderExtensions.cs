/*
 * Reads and writes a multileader's scale by calling its native member functions in acdb24.dll
 * through P/Invoke, passing the entity's UnmanagedObject pointer as the native object. Each public
 * method picks the 32-bit or 64-bit import class from the process pointer size, because the two
 * builds export these members under different decorated entry-point names.
 */
using System;
using System.Runtime.InteropServices;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;

public static class MLeaderExtensions
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static double GetScale(this MLeader mldr)
	{
		// IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so this branch selects the
		// 32-bit exports.
		if (IntPtr.Size <= 4)
		{
			double ptr = AcDbMLeader.NativeGetScale(mldr.UnmanagedObject);
			return ptr;
		}
		else
		{
			double ptr = AcDbMLeader64.NativeGetScale(mldr.UnmanagedObject);
			return ptr;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetScale(this MLeader mldr, double scale)
	{
		if (IntPtr.Size <= 4)
		{
			AcDbMLeader.NativeSetScale(mldr.UnmanagedObject, scale);
		}
		else
		{
			AcDbMLeader64.NativeSetScale(mldr.UnmanagedObject, scale);
		}
	}

	static class AcDbMLeader
	{
		/// <summary>
		/// ThisCall passes p0 as the native this pointer, so it must point to a live native
		/// multileader object.
		/// </summary>
		[DllImport("acdb24.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, EntryPoint = "?scale@AcDbMLeader@@QBENXZ")]
		[System.Security.SuppressUnmanagedCodeSecurity]

		public static extern double NativeGetScale(IntPtr p0);

		[DllImport("acdb24.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, EntryPoint = "?setScale@AcDbMLeader@@QAE?AW4ErrorStatus@Acad@@N@Z")]

		public static extern ErrorStatus NativeSetScale(IntPtr p0, double p1);
	}

	static class AcDbMLeader64
	{
		[DllImport("acdb24.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, EntryPoint = "?scale@AcDbMLeader@@QEBANXZ")]
		[System.Security.SuppressUnmanagedCodeSecurity]

		public static extern double NativeGetScale(IntPtr p0);

		/// <summary>
		/// The same library and member as the 32-bit import, but under the 64-bit decorated name.
		/// </summary>
		[DllImport("acdb24.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, EntryPoint = "?setScale@AcDbMLeader@@QEAA?AW4ErrorStatus@Acad@@N@Z")]

		public static extern ErrorStatus NativeSetScale(IntPtr p0, double p1);
	}
}
