using System;
using System.Runtime.InteropServices;
using System.Windows;
using TELBEZO.Wpf.Shared.Handles;

namespace TELBEZO.Wpf.Shared.Extensions
{
    /// <summary>
    /// Class WindowExtensions.
    /// </summary>
    public static class WindowExtensions
    {
        #region Data Members

        /// <summary>
        /// Index of the window style value.
        /// </summary>
        private const int GWL_STYLE = -16;

        /// <summary>
        /// Window style flag of the maximize button.
        /// </summary>
        private const int WS_MAXIMIZEBOX = 0x10000;

        /// <summary>
        /// Window style flag of the minimize button.
        /// </summary>
        private const int WS_MINIMIZEBOX = 0x20000;

        /// <summary>
        /// Sets the window long.
        /// </summary>
        /// <param name="hwnd">The HWND.</param>
        /// <param name="nIndex">Index of the n.</param>
        /// <param name="dwNewLong">The dw new long.</param>
        /// <returns>System.Int32.</returns>
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hwnd, int nIndex, int dwNewLong);
        #endregion Data Members

        #region Methods

        /// <summary>
        /// Gets the window long.
        /// </summary>
        /// <param name="hwnd">The HWND.</param>
        /// <param name="nIndex">Index of the n.</param>
        /// <returns>System.Int32.</returns>
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hwnd, int nIndex);

        /// <summary>
        /// Disables the minimize button.
        /// </summary>
        /// <param name="window">The window.</param>
        public static void DisableMinimizeButton(this Window window)
        {
            // The handle is read from the wrapper, so these methods take effect only once the
            // window has a native handle, for example from SourceInitialized onward.
            var winWrapper = new Win32WinFormWrapper(window);

            // The current style is read and the minimize flag is cleared, leaving every other
            // style bit as it was. Calling this twice has no further effect.
            SetWindowLong(winWrapper.Handle, GWL_STYLE, GetWindowLong(winWrapper.Handle, GWL_STYLE) & ~WS_MINIMIZEBOX);
        }

        /// <summary>
        /// Disables the maximize button.
        /// </summary>
        /// <param name="window">The window.</param>
        public static void DisableMaximizeButton(this Window window)
        {
            var winWrapper = new Win32WinFormWrapper(window);

            SetWindowLong(winWrapper.Handle, GWL_STYLE, GetWindowLong(winWrapper.Handle, GWL_STYLE) & ~WS_MAXIMIZEBOX);
        }

        /// <summary>
        /// Hides the minimize and maximize buttons.
        /// </summary>
        /// <param name="window">The window.</param>
        public static void HideMinimizeAndMaximizeButtons(this Window window)
        {
            var winWrapper = new Win32WinFormWrapper(window);

            // Clearing both flags removes the two buttons together. Their bit values are 0x20000
            // for minimize and 0x10000 for maximize, so the mask clears both bits in one write.
            SetWindowLong(winWrapper.Handle, GWL_STYLE, GetWindowLong(winWrapper.Handle, GWL_STYLE) & ~WS_MAXIMIZEBOX & ~WS_MINIMIZEBOX);
        }
        #endregion Methods
    }
}
