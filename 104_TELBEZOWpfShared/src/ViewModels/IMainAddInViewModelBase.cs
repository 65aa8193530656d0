namespace TELBEZO.Wpf.Shared.ViewModels
{
    using System.Windows;
    using System.Windows.Input;

    using TELBEZO.Licensing.Client;
    using TELBEZO.Util.LoggingTools;

    /// <summary>
    /// Defines the pieces and parts necessary for any ViewModel to be 
    /// complete (e.g. the other side of <ce>IMainView</ce>).
    /// </summary>
    public interface IMainAddInViewModelBase : ILicensedAddInViewModelBase
    {
        /// <summary>
        /// Command for About menu item.
        /// </summary>
        ICommand AboutCommand { get; }

        /// <summary>
        /// Command for ContactSupport menu item.
        /// </summary>
        ICommand ContactSupportCommand { get; }

        /// <summary>
        /// Command for Help menu item.
        /// </summary>
        ICommand HelpCommand { get; }

        /// <summary>
        /// Command for ReportBug menu item.
        /// </summary>
        ICommand ReportBugCommand { get; }

        /// <summary>
        /// Command for RequestFeature menu item.
        /// </summary>
        ICommand RequestFeatureCommand { get; }

        /// <summary>
        /// Command for ShowVideos menu item.
        /// </summary>
        ICommand ShowVideosCommand { get; }
    }
}
