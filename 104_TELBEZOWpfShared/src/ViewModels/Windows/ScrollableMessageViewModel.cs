/*
 * Backs a scrolling message window whose title and text are fixed at construction. Its one command
 * copies the whole text to the clipboard.
 */
using System;
using System.Windows.Forms;
using System.Windows.Input;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.Wpf.Shared.ViewModels.Windows
{
    public class ScrollableMessageViewModel : ViewModelBase
    {
        private readonly string message;
        public string Message => message;
        private readonly ICommand copyToClipboardCommand;
        public ICommand CopyToClipboardCommand => copyToClipboardCommand;

        /// <summary>
        /// Rejects a null, empty or whitespace-only title or message with ArgumentNullException.
        /// Message therefore always holds non-blank text for the view and the copy.
        /// </summary>
        public ScrollableMessageViewModel(string title, string message, System.Windows.Forms.IWin32Window windowHandle = null) : 
            base(title: title, windowHandle: windowHandle)
        {
            if (string.IsNullOrWhiteSpace(title))
                throw new ArgumentNullException(nameof(title));
            if (string.IsNullOrWhiteSpace(message))
                throw new ArgumentNullException(nameof(message));
            Title = title;
            this.message = message;
            copyToClipboardCommand = new RelayCommand(CopyToClipboard);
        }

        /// <summary>
        /// The command argument is ignored. The copied text is exactly Message, without the title.
        /// </summary>
        private void CopyToClipboard(object d)
        {
            System.Windows.Forms.Clipboard.SetText(Message);
        }
    }
}
