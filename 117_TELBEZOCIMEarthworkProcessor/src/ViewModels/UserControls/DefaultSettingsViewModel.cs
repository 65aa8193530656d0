/*
 * Exposes a DefaultSettings model for binding and, when UpdateProperties is called, copies its
 * values into the shared UserSettings.Settings.EarthworkProcessorSettings. The browse handler uses
 * a save-file dialog as a folder picker and stores only the chosen folder in
 * DefaultSettings.DefaultPath. Edits stay in the model until UpdateProperties copies them out.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.EarthworkProcessor.Models;
using Microsoft.Win32;
using System;
using System.Windows.Input;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls
{
    internal partial class DefaultSettingsViewModel : CivilViewModelBase
    {
        private readonly OptionWindowViewModel _parentViewModel;
        private DefaultSettings _defaultSettings;
        private ICommand _browseEarthworkSetsPathCommand;

        public DefaultSettings DefaultSettings
        {
            get { return _defaultSettings; }
            set
            {
                _defaultSettings = value;
                RaisePropertyChanged(nameof(DefaultSettings));
            }
        }

        public ICommand BrowseEarthworkSetsPathCommand
        {
            get { return _browseEarthworkSetsPathCommand; }
            private set { _browseEarthworkSetsPathCommand = value; }
        }

        private void BrowseEarthworkSetsPath(object param)
        {
            // Name validation and the file and path existence checks are off, so the placeholder
            // file name is accepted in any folder the user opens.
            var saveFileDialog = new SaveFileDialog()
            {
                Title = "Select the default path for the EarthworkSets",
                ValidateNames = false,
                CheckFileExists = false,
                CheckPathExists = false,
                FileName = "Select Default Path",
            };

            // The dialog starts in the stored default path only when one is set; a blank or
            // whitespace value leaves the start folder to the dialog.
            if (!string.IsNullOrWhiteSpace(UserSettings.Settings.EarthworkProcessorSettings.EarthworkSetsDefaultPath))
            {
                saveFileDialog.InitialDirectory = UserSettings.Settings.EarthworkProcessorSettings.EarthworkSetsDefaultPath;
            }

            var result = saveFileDialog.ShowDialog();

            // ShowDialog returns a nullable bool and only true counts as confirmation; on cancel
            // DefaultPath keeps its value.
            if (result == true)
            {
                // Only the folder is kept, so a returned name such as C:\Sets\Select Default Path
                // gives C:\Sets.
                DefaultSettings.DefaultPath = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);
            }
        }

        internal void UpdateProperties()
        {
            UserSettings.Settings.EarthworkProcessorSettings.EarthworkSetsDefaultPath = DefaultSettings.DefaultPath;
            UserSettings.Settings.EarthworkProcessorSettings.CutFactor = DefaultSettings.CutFactor;
            UserSettings.Settings.EarthworkProcessorSettings.FillFactor = DefaultSettings.FillFactor;
            UserSettings.Settings.EarthworkProcessorSettings.StrippingDepth = DefaultSettings.StrippingDepth;
            // A preset whose name equals CUSTOM_PRECISION is stored by its name; any other preset
            // is stored as the string form of its Value.
            UserSettings.Settings.EarthworkProcessorSettings.Precision = DefaultSettings.SelectedPrecisionSettings.Name.Equals(CUSTOM_PRECISION) ?
                DefaultSettings.SelectedPrecisionSettings.Name : DefaultSettings.SelectedPrecisionSettings.Value.ToString();
            UserSettings.Settings.EarthworkProcessorSettings.RegionNaming = DefaultSettings.RegionNaming.ToString();
            UserSettings.Settings.EarthworkProcessorSettings.DisplayTotalRow = DefaultSettings.DisplayTotalRow;
        }
    }
}
