using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Security.Permissions;
using Microsoft.Win32;
namespace System.Windows.Forms
{
    /// <summary>
    /// Provides the argument used for the Invalid folder validation event.
    /// </summary>
    public class InvalidFolderEventArgs : EventArgs
    {
        private bool dismissDialog;
        /// <summary>
        /// Fixed at construction, so handlers can read but not change the reported folder; null is
        /// kept as given.
        /// </summary>
        private readonly string folderName;
        public InvalidFolderEventArgs(string folderName, bool dismissDialog) {
            this.folderName = folderName;
            // Only a starting value; the public setter lets any handler overwrite it.
            DismissDialog = dismissDialog;
        }
        /// <summary>Gets/sets whether or not the dialog should dismiss itself or not.</summary>
        public bool DismissDialog {
            get {
                return dismissDialog;
            }
            set {
                dismissDialog = value;
            }
        }
        /// <summary>Returns the path of the folder that is invalid.</summary>
        public string FolderName {
            get {
                return folderName;
            }
        }
    }
    /// <summary>Represents the method that will handle the <see cref="FolderBrowserDialog.Initialized"/> event of a <see cref="FolderBrowserDialog"/>.</summary>
    public class FolderBrowserDialogInitializedEventArgs : EventArgs
    {
        /// <summary>The handle of the folder browser dialog.</summary>
        public readonly IntPtr hwnd;
        /// <summary>
        /// Stored unchanged, IntPtr.Zero included; the readonly field keeps it fixed.
        /// </summary>
        public FolderBrowserDialogInitializedEventArgs(IntPtr hwnd) {
            this.hwnd = hwnd;
        }
    }
}
