/*
 * Captures the Revit application's main window handle at construction and exposes it as an
 * IWin32Window, the type Windows Forms accepts as an owner window.
 */
using Autodesk.Revit.UI;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.RET.TELBEZOSupport
{
    class RevitWindowHandle : IWin32Window
    {
        /// <summary>
        /// Read once in the constructor, so later changes to Revit's main window are not reflected.
        /// </summary>
        private readonly IntPtr windowHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal RevitWindowHandle(UIApplication uiApplication)
        {
            if (uiApplication == null)
            {
                throw new ArgumentNullException(nameof(uiApplication));
            }

            windowHandle = uiApplication.MainWindowHandle;
        }

        public IntPtr Handle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                // Returns the stored handle without querying Revit again.
                return windowHandle;
            }
        }
    }
}
