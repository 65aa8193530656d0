/*
 * Provides an options panel for the earthwork default settings. The constructor takes the object
 * returned by Clone on the option window's settings, and the panel binds to that object. A
 * save-file dialog serves as a folder picker for the default path. The edited values reach the
 * user settings only when UpdateDefaultSettings is called.
 */
namespace TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls
{
    using TELBEZO.CIM.EarthworkProcessor.Models;
    using Microsoft.Win32;
    using System;
    using System.IO;
    using System.Windows.Input;

    internal class DefaultSettingsViewModel : ViewModelBase, IDisposable
    {
        private readonly OptionWindowViewModel _optionViewModel;
        private DefaultSettings _defaultSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultSettingsViewModel"/> class.
        /// </summary>
        /// <param name="optionViewModel"><see cref="OptionWindowViewModel"/> current window instance</param>
        public DefaultSettingsViewModel(OptionWindowViewModel optionViewModel)
        {
            _optionViewModel = optionViewModel;
            // Assigned through the property rather than the field so that the change notification
            // fires for bound controls.
            this.DefaultSettings = _optionViewModel.DefaultSettings.Clone();
            this.BrowseEarthworkSetsPathCommand = new RelayCommand(this.BrowseEarthworkSetsPath);
        }

        /// <summary>
        /// Called when browsing earthworksets path.
        /// </summary>
        /// <param name="param">The parameter.</param>
        private void BrowseEarthworkSetsPath(object param)
        {
            // The save dialog stands in for a folder picker. Turning off name, file and path
            // checks lets the user accept the placeholder file name in any folder.
            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                Title = GlobalResx.Common_Title_BrowseFolder,
                ValidateNames = false,
                CheckFileExists = false,
                CheckPathExists = false,
                FileName = GlobalResx.Common_Msg_FolderSelection,
            };

            // The stored path seeds the dialog's starting folder only when it is not blank.
            // Otherwise the dialog picks its own start.
            if (!string.IsNullOrWhiteSpace(UserSettings.Default.EarthworkProcessorSettings.EarthworkSetsDefaultPath))
            {
                saveFileDialog.InitialDirectory = UserSettings.Default.EarthworkProcessorSettings.EarthworkSetsDefaultPath;
            }

            if (saveFileDialog.ShowDialog() == true)
            {
                // Only the folder part of the chosen path is kept; for example,
                // C:\Sets\placeholder gives C:\Sets. If the dialog is cancelled, DefaultPath is
                // left unchanged.
                this.DefaultSettings.DefaultPath = Path.GetDirectoryName(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Update selected default settings.
        /// </summary>
        internal void UpdateDefaultSettings()
        {
            UserSettings.Default.EarthworkProcessorSettings.EarthworkSetsDefaultPath = DefaultSettings.DefaultPath;
            UserSettings.Default.EarthworkProcessorSettings.CutFactor = DefaultSettings.CutFactor;
            UserSettings.Default.EarthworkProcessorSettings.FillFactor = DefaultSettings.FillFactor;
            UserSettings.Default.EarthworkProcessorSettings.StrippingDepth = DefaultSettings.StrippingDepth;
            // Precision is stored as text. If the selected entry's Name equals the full-precision
            // label, that label is stored. Otherwise the entry's Value is stored, converted with
            // ToString.
            UserSettings.Default.EarthworkProcessorSettings.Precision = !DefaultSettings.SelectedPrecisionSettings.Name.Equals(GlobalResx.Common_Lbl_FullPrecision) ? DefaultSettings.SelectedPrecisionSettings.Value.ToString() : DefaultSettings.SelectedPrecisionSettings.Name;
            UserSettings.Default.EarthworkProcessorSettings.RegionNaming = DefaultSettings.RegionNaming.ToString();
            UserSettings.Default.EarthworkProcessorSettings.DisplayTotalRow = DefaultSettings.DisplayTotalRow;
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // There are no resources to release; this only suppresses finalization.
            GC.SuppressFinalize(this);
        }

        #region ViewModel Properties

        /// <summary>
        /// Gets or sets the default settings.
        /// </summary>
        public DefaultSettings DefaultSettings
        {
            get => _defaultSettings;
            set
            {
                _defaultSettings = value;
                // The string passed here must match the property name, or bindings miss the
                // update.
                this.RaisePropertyChanged("DefaultSettings");
            }
        }

        /// <summary>
        /// Gets or sets the browse earthworkSets path command.
        /// </summary>
        /// <value>
        /// The browse earthworkSets path command.
        /// </value>
        public ICommand BrowseEarthworkSetsPathCommand { get; private set; }
        #endregion
    }
}
