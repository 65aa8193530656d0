/*
 * Wraps Revit's main window handle as an IWin32Window, so it can be passed wherever Windows Forms
 * expects an owner window.
 */
using System;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace TELBEZO.RET.ScheduleXL
{
	class RevitWindowHandle : IWin32Window
	{
		private readonly IntPtr _hWnd;

		internal RevitWindowHandle(UIApplication app)
		{
			if (null == app)
			{
				throw new ArgumentNullException("app");
			}

			_hWnd = app.MainWindowHandle;
		}

		public IntPtr Handle
		{
			get
			{
				return _hWnd;
			}
		}
	}
}
