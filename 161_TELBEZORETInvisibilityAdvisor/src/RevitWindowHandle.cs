/*
 * Wraps the Revit main window handle as a WinForms IWin32Window, so dialogs can be given Revit as
 * their owner; the handle is read once, at construction.
 */
using Autodesk.Revit.UI;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	internal class RevitWindowHandle : System.Windows.Forms.IWin32Window
	{
		private readonly System.IntPtr _revitMainWindowHandle;
		public System.IntPtr Handle
		{
			get
			{
				return this._revitMainWindowHandle;
			}
		}
		internal RevitWindowHandle(UIApplication uiApplication)
		{
			if (uiApplication == null)
			{
				throw new System.ArgumentNullException("uiApplication");
			}
			this._revitMainWindowHandle = uiApplication.MainWindowHandle;
		}
	}
}
