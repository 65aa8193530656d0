namespace TELBEZO.Wpf.Shared.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Input;

    using TELBEZO.Analytics.Client;
    using TELBEZO.Client.Shared;
    using TELBEZO.Util.LoggingTools;
    using TELBEZO.Wpf.Shared.Exceptions;

    /// <summary>
    /// Defines the pieces and parts necessary for any ViewModel to be 
    /// complete (e.g. the other side of <ce>IMainView</ce>).
    /// </summary>
    public interface IViewModelBase : INotifyPropertyChanged, ICloseable, IDisposable
    {
        /// <summary>
        /// Whether or not the view model has done its initialization and has data available for display.
        /// </summary>
        bool Ready { get; set; }

        /// <summary>
        /// The Command object that should be bound to a button that can close the current window
        /// in some fashion (probably actualy Close since TELBEZO windows are not typically minimized).
        /// </summary>
        ICommand CloseCommand { get; }

        /// <summary>
        /// The window's title after visual inheritance is taken into account.  Typically bound
        /// to the MainView to display in the Window tab.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Our file logger.
        /// </summary>
        IFileLogger FileLogger { get; }

        /// <summary>
        /// The exception handler to use whenever handling an exception.
        /// </summary>
        IExceptionHandler ExceptionHandler { get; }

        /// <summary>
        /// Returns a handle to the window represenated by the view model.
        /// </summary>
        IWin32Window WindowHandle { get; }
    }
}
