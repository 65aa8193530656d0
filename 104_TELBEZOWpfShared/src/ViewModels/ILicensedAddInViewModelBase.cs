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
    public interface ILicensedAddInViewModelBase : IAddInViewModelBase
    {
        /// <summary>
        /// Command to change licensing.
        /// </summary>
        ICommand ChangeLicensingCommand { get; }

        /// <summary>
        /// Whether or not to show the licensing notification button.
        /// </summary>
        Visibility LicensingVisibility { get; set; }

        /// <summary>
        /// Indicates if the license is valid.
        /// </summary>
        /// <returns>True, if the license is valid, otherwise false.</returns>
        bool IsLicenseStillValid();
    }
}
