using Autodesk.Revit.UI;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// This Class is used to set a parent window to Revit Interface.
    /// </summary>
    internal class RevitWindowHandle : IWin32Window
    { //Needed for forms to be recongnizing as being apart of the Revit Parent Process.
        /// <summary>
        /// Handle of the Revit main window.
        /// </summary>
        readonly IntPtr _hwnd;

        /// <summary>
        /// Default Constructor - Modeless Form Window Linking.
        /// This function sets the UIApp.MainWindowHandle as the parent form.
        /// </summary>
        /// <param name="uiapp">Current Revit Application UI</param>
        internal RevitWindowHandle(UIApplication uiapp)
        {
            // Wraps Revit's main window handle so Windows Forms dialogs can take Revit as their
            // owner window.
            if (null == uiapp)
            {
                throw new ArgumentNullException("uiapp");
            }

            // The handle is read once here. The wrapper keeps that value for its whole lifetime.
            _hwnd = uiapp.MainWindowHandle;
        } //End Constructor 


        /// <summary>
        /// Read Only Handle from Revit Parent Process as IntPtr
        /// </summary>
        public IntPtr Handle
        {
            get { return _hwnd; }
        }
    } //End Class RevitWindowHandle Delegate
} //End Namespace
