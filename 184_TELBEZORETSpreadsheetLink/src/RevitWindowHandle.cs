/*
 * Exposes the Revit main window handle as an IWin32Window, so WinForms dialogs can take Revit as
 * their owner.
 */
using System;
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
	internal class RevitWindowHandle : IWin32Window
	{
		public IntPtr Handle { get; }

		internal RevitWindowHandle(Autodesk.Revit.UI.UIApplication application)
		{
			if (application == null)
				throw new ArgumentNullException(nameof(application));
			// Read once at construction and never updated afterwards.
			Handle = application.MainWindowHandle;
		}
	}
}
