/*
 * Base for view models that raises PropertyChanged through RaisePropertyChanged, which takes the
 * property name from the calling member. It also holds a title, window handle, exception handler
 * and logger. Close raises Closed only while CanClose is true. CloseCommand wraps the private
 * Close and CanExecuteClose adapters, so the command and a direct Close call obey the same
 * CanClose rule. Dispose does nothing here and exists for subclasses to override.
 */
using System;

using System.Windows;
using System.Windows.Input;

using System.ComponentModel;

using System.Runtime.CompilerServices; // For the CallerMemberName attribute...
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Exceptions;

namespace TELBEZO.Wpf.Shared.ViewModels
{
    public abstract class ViewModelBase : ProgressReporter, IViewModelBase
    {
        #region Private Fields
        /// <summary>
        /// Set straight to true in the constructor, bypassing the notifying setters.
        /// </summary>
        bool _canClose;
        bool _ready;

        string _title;

        IFileLogger _fileLogger;
        IExceptionHandler _exceptionHandler;

        readonly ICommand _closeCommand;

        System.Windows.Forms.IWin32Window _windowHandle;

        #endregion Private Fields

        #region Public Events

        public event EventHandler Closed;
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Events

        #region Public Properties

        public bool CanClose { get => _canClose; set { _canClose = value; RaisePropertyChanged(); } }
        public bool Ready { get => _ready; set { _ready = value; RaisePropertyChanged(); } }

        public ICommand CloseCommand => _closeCommand;

        // Base Properties (mostly for window-hosted viewmodels...)
        public string Title { get => _title; set { _title = value; RaisePropertyChanged(); } }

        public IFileLogger FileLogger { get => _fileLogger; protected set { _fileLogger = value; RaisePropertyChanged(); } }

        public IExceptionHandler ExceptionHandler { get => _exceptionHandler; protected set { _exceptionHandler = value; RaisePropertyChanged(); } }
        public System.Windows.Forms.IWin32Window WindowHandle { get => _windowHandle; protected set { _windowHandle = value; } }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// Every argument is optional and may be null.
        /// </summary>
        protected ViewModelBase(IExceptionHandler exceptionHandler = null, IFileLogger fileLogger = null, string title = null, System.Windows.Forms.IWin32Window windowHandle = null)
        {
            _canClose = true;
            _ready = true;

            Title = title;

            WindowHandle = windowHandle;

            ExceptionHandler = exceptionHandler;
            FileLogger = fileLogger;

            // Receives the constructor arguments, not the properties, so later changes through the
            // protected setters do not reach the command.
            _closeCommand = new RelayCommand(Close, CanExecuteClose, this, nameof(CloseCommand),
                exceptionHandler, fileLogger, windowHandle);
        }

        #endregion Public Constructors

        #region Public Methods
        public void Close()
        {
            if (CanClose)
            {
                Closed?.Invoke(this, EventArgs.Empty); //This will force the window to close...
            }
        }
        public virtual void Dispose()
        {
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// With no argument, CallerMemberName supplies the calling setter's name, e.g. "Title" from
        /// the Title setter.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string property = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Adapts Close to the command's one-argument signature; the argument is ignored.
        /// </summary>
        private void Close(object d)
        {
            Close();
        }

        /// <summary>
        /// Lets the command's enabled state follow CanClose.
        /// </summary>
        private bool CanExecuteClose(object d)
        {
            return CanClose;
        }

        #endregion Private Methods
    }
}
