using System;
using System.Linq;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// This class wraps a WPF Window for Forms Compatibility.
    /// 
    /// Not all Form features are available (such as ModalOwner),
    /// just the Handle.
    /// </summary>
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        #region Public Members

        /// <summary>
        /// Constructor that takes in a handle
        /// </summary>
        /// <param name="handle">Handle to wrap</param>
        public WindowWrapper(IntPtr handle)
        {
            // Stores the raw window handle unchecked. A zero handle gives a wrapper with no owner
            // window.
            _handle = handle;
        }

        /// <summary>
        /// Constructor that takes in a WPF Window
        /// </summary>
        /// <param name="window">Window to wrap handle from</param>
        public WindowWrapper(System.Windows.Window window)
        {
            // WindowInteropHelper returns a zero handle until the WPF window has a native window,
            // so pass a window that is already shown or sourced.
            _handle = new System.Windows.Interop.WindowInteropHelper(window)
                .Handle;
        }

        /// <summary>
        /// IWin32Window's Implementation
        /// </summary>
        public IntPtr Handle
        {
            get { return _handle; }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Handle to use when wrapping
        /// </summary>
        readonly IntPtr _handle;

        #endregion
    }
}
