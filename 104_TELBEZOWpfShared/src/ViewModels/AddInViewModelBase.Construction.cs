using System;
using System.Windows.Forms;
using System.Windows.Threading;

namespace TELBEZO.Wpf.Shared.ViewModels
{
    public abstract partial class AddInViewModelBase
    {
        /// <summary>Status line shown while no job runs.</summary>
        protected const string MessageReady = "Ready";

        /// <summary>Status line of a finished job; it turns back to <see cref="MessageReady"/> after a while.</summary>
        protected const string MessageFinished = "Finished";

        /// <summary>
        /// Takes the add-in's environment, exception handler and logger, starts at the ready message,
        /// and follows the progress events the add-in's helpers raise.
        /// </summary>
        protected AddInViewModelBase(AddIn addIn, string title = null, IWin32Window windowHandle = null)
            : base(addIn?.ExceptionHandler, addIn?.FileLogger, title, windowHandle)
        {
            AddIn = addIn ?? throw new ArgumentNullException(nameof(addIn));
            _timer = new DispatcherTimer();
            _timer.Tick += Timer_Tick;
            ProgressBarVisibility = System.Windows.Visibility.Collapsed;
            CancelVisibility = System.Windows.Visibility.Collapsed;
            SetProgressMessages(MessageReady, string.Empty);
            ProgressEvent += HelperClass_ProgressEvent;
            Closed += (s, e) => ProgressEvent -= HelperClass_ProgressEvent;
            Ready = true;
        }
    }
}
