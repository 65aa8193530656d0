using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.UI;

namespace TELBEZO.Revit
{
    /// <summary>
    /// Implement IWin32Window to preserve Revit window as modal owner (relevant for File Open Dialog)
    /// </summary>
    public class RevitWindowHandle : IWin32Window
    {
        private readonly IntPtr _hwnd;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RevitWindowHandle(UIApplication uiApplication)
        {
            // Fails at construction so a dialog is never handed a null owner.
            if (uiApplication == null)
                throw new ArgumentNullException(nameof(uiApplication));

            // The handle is read once, so later changes to the main window handle are not seen.
            _hwnd = uiApplication.MainWindowHandle;
        }

        public IntPtr Handle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _hwnd; }
        }
    }
}
