/*
 * Exposes Revit's main window handle as an IWin32Window, so WinForms dialogs can take Revit as
 * owner.
 */
using Autodesk.Revit.UI;
using System;
using System.Windows.Forms;

namespace TELBEZO.RET.FabSheets
{
	internal class RevitWindowHandle : IWin32Window
	{
		internal RevitWindowHandle(UIApplication c)
		{
			if (c == null)
			{
				throw new ArgumentNullException("commandData");
			}
			// The handle is read once here and never refreshed.
			Handle = c.MainWindowHandle;
		}

		public IntPtr Handle { get; }
	}
}
