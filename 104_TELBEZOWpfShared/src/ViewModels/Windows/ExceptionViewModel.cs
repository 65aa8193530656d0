/*
 * Backs an exception dialog. Either constructor turns an Exception into a short message and a
 * longer details text built by ExceptionFunctions, then wires two commands. The toggle command
 * flips IsExceptionDetailsVisible and its button label together. The copy command puts the message
 * and the details on the clipboard. Every property setter raises change notification so bound
 * views refresh.
 */
using TELBEZO.Analytics.Shared;
using TELBEZO.Util.DebugTools;
using System;
using System.Windows.Forms;
using System.Windows.Input;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.Wpf.Shared.ViewModels.Windows
{
    public class ExceptionViewModel : ViewModelBase
    {
        private string exceptionDetails;
        public string ExceptionDetails
        {
            get => exceptionDetails;
            set
            {
                exceptionDetails = value;
                RaisePropertyChanged(nameof(ExceptionDetails));
            }
        }
        private string exceptionMessage;
        public string ExceptionMessage
        {
            get => exceptionMessage;
            set
            {
                exceptionMessage = value;
                RaisePropertyChanged(nameof(ExceptionMessage));
            }
        }
        /// <summary>
        /// Starts false, so the details stay hidden until the toggle command first runs. It is kept
        /// in step with ToggleExceptionDetailsMessage, which reads "Show" while this is false.
        /// </summary>
        private bool isExceptionDetailsVisible;
        public bool IsExceptionDetailsVisible
        {
            get => isExceptionDetailsVisible;
            set
            {
                isExceptionDetailsVisible = value;
                RaisePropertyChanged(nameof(IsExceptionDetailsVisible));
            }
        }
        private string toggleExceptionDetailsMessage;
        public string ToggleExceptionDetailsMessage
        {
            get => toggleExceptionDetailsMessage;
            set
            {
                toggleExceptionDetailsMessage = value;
                RaisePropertyChanged(nameof(ToggleExceptionDetailsMessage));
            }
        }
        private readonly ICommand toggleExceptionDetailsCommand;
        public ICommand ToggleExceptionDetailsCommand => toggleExceptionDetailsCommand;
        private readonly ICommand copyToClipboardCommand;
        public ICommand CopyToClipboardCommand => copyToClipboardCommand;

        /// <summary>
        /// Throws ArgumentNullException when ex or either environment object is null. Title may be
        /// blank.
        /// </summary>
        public ExceptionViewModel(Exception ex, AddInEnvironment addInEnvironment, AutodeskEnvironment autodeskEnvironment,
            string title, System.Windows.Forms.IWin32Window windowHandle = null) : base(title: title, windowHandle: windowHandle)
        {
            // Set first so the label matches the initial hidden state. A null argument still
            // throws on the next lines.
            ToggleExceptionDetailsMessage = "Show Exception Details";
            if (ex == null)
                throw new ArgumentNullException(nameof(ex));
            if (addInEnvironment == null)
                throw new ArgumentNullException(nameof(addInEnvironment));
            if (autodeskEnvironment == null)
                throw new ArgumentNullException(nameof(autodeskEnvironment));
            // For example, a title of "   " or null falls back to the add-in's
            // ApplicationDisplayName, while "Error" is kept as given.
            Title = string.IsNullOrWhiteSpace(title) ? addInEnvironment.ApplicationDisplayName : title;
            ExceptionMessage = ex.Message;
            // The details combine the exception with the add-in name, the executing assembly and
            // the host version, build and language. Only the
            // DisplayMessageWithStackTraceAndSystemInfo text is kept from the result.
            var exDetails = ExceptionFunctions.TELBEZOGetExceptionDetailsWithSystemInfo(ex, true, null,
                addInEnvironment.ApplicationDisplayName, addInEnvironment.ExecutingAssembly,
                autodeskEnvironment.VersionNumber, autodeskEnvironment.VersionBuild,
                autodeskEnvironment.Language);
            ExceptionDetails = exDetails.DisplayMessageWithStackTraceAndSystemInfo;

            toggleExceptionDetailsCommand = new RelayCommand(ToggleExceptionDetails);
            copyToClipboardCommand = new RelayCommand(CopyToClipboard);
        }

        /// <summary>
        /// Variant for callers without environment objects. The title is used as given, with no
        /// fallback. The details call gets an empty string and nulls where the other constructor
        /// passes environment values.
        /// </summary>
        public ExceptionViewModel(Exception ex, string title, System.Windows.Forms.IWin32Window windowHandle = null) :
            base(title: title, windowHandle: windowHandle)
        {
            ToggleExceptionDetailsMessage = "Show Exception Details";
            if (ex == null)
                throw new ArgumentNullException(nameof(ex));
            this.Title = title;
            ExceptionMessage = ex.Message;
            var exDetails = ExceptionFunctions.TELBEZOGetExceptionDetailsWithSystemInfo(ex, true, "",
                null, null, null, null, null);
            ExceptionDetails = exDetails.DisplayMessageWithStackTraceAndSystemInfo;

            toggleExceptionDetailsCommand = new RelayCommand(ToggleExceptionDetails);
            copyToClipboardCommand = new RelayCommand(CopyToClipboard);
        }

        /// <summary>
        /// The command argument is ignored. The message and the details are joined by a newline so
        /// pasted text reads message first. String concatenation yields a non-null string even if
        /// either part is null.
        /// </summary>
        private void CopyToClipboard(object d)
        {
            System.Windows.Forms.Clipboard.SetText(ExceptionMessage + Environment.NewLine + ExceptionDetails);
        }

        /// <summary>
        /// Each call flips visibility and swaps the label, so two calls return to the hidden state
        /// labelled "Show Exception Details".
        /// </summary>
        private void ToggleExceptionDetails(object d)
        {
            if (IsExceptionDetailsVisible)
            {
                IsExceptionDetailsVisible = false;
                ToggleExceptionDetailsMessage = "Show Exception Details";
                return;
            }
            IsExceptionDetailsVisible = true;
            ToggleExceptionDetailsMessage = "Hide Exception Details";
        }
    }
}
