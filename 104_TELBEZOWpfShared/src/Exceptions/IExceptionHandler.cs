using System;
using System.Windows.Forms;

namespace TELBEZO.Wpf.Shared.Exceptions
{
    /// <summary>
    /// Add-in must implement this interface in order to handle an exception in complete manner.
    /// </summary>
    public interface IExceptionHandler
    {
        /// <summary>
        /// Shows the exception with a default title which is <em>"Error Encountered"</em>.
        /// </summary>
        /// <param name="ex">The exception returned by <c>catch</c> block.</param>
        /// <param name="actionBeingTaken">The action being taken when the exception occurred.</param>
        /// <param name="ownerWindow">The owner window.</param>
        void Show(Exception ex, string actionBeingTaken = null, IWin32Window ownerWindow = null);

        /// <summary>
        /// Shows the exception with the specified title.
        /// </summary>
        /// <param name="ex">The exception returned by <c>catch</c> block.</param>
        /// <param name="actionBeingTaken">The action being taken when the exception occurred.</param>
        /// <param name="title"></param>
        /// <param name="ownerWindow">The owner window.</param>
        void Show(Exception ex, string actionBeingTaken, string title, IWin32Window ownerWindow = null);
    }
}
