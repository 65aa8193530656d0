/*
 * Wraps the current process's main window handle as an IWin32Window, so WinForms forms can be
 * shown owned by the AutoCAD window.
 */
using System;
using System.Windows.Forms;

namespace TELBEZO.CIM.LayerTrace
{
	internal class WindowHandle : IWin32Window
	{
		private readonly IntPtr handle;

		internal WindowHandle()
		{
			handle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
		}

		public IntPtr Handle
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return handle;
			}
		}
	}
}
