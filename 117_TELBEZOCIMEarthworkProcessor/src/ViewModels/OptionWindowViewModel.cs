/*
 * Options dialog view model that gathers several settings sub-view-models and commits them
 * together. OKCommand is enabled only while none of the sub-settings it checks reports validation
 * errors. Running it copies the two remember-window flags into UserSettings, has each
 * sub-view-model save, persists application settings, and then hands a trimmed surface-creation
 * list to the main view model. It may queue extra commands on the main view model before invoking
 * the SettingsSaved callback. Any exception thrown along the way is caught and shown to the user.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls;
using TELBEZO.Wpf.Shared.Commands;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    internal partial class OptionWindowViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Shared main view model: EarthworkSets reads through to it, and ExecuteOK replaces its
        /// list.
        /// </summary>
        private readonly ViewModelMain viewModelMain;
        public DefaultSettingsViewModel DefaultSettingsViewModel { get; }
        public SurfaceCreationSettingsViewModel SurfaceCreationSettingsViewModel { get; }

        public ShadeSettingsViewModel ShadeSettingsViewModel { get; }
        public LabelAndReportSettingsViewModel LabelAndReportSettingsViewModel { get; }

        public ExcelOrTableExportSettingsViewModel ExcelOrTableExportSettingsViewModel { get; }

        public DigitFormattingSettingsViewModel DigitFormattingSettingsViewModel { get; set; }

        /// <summary>
        /// Must be assigned before OK runs, because ExecuteOK invokes it without a null check; a
        /// null callback would throw only after every save has already run, and the catch would
        /// report it.
        /// </summary>
        private Action settingsSaved;
        public Action SettingsSaved
        {
            get => settingsSaved;
            set => settingsSaved = value;
        }
        Window owner;
        public Window Owner
        {
            get => owner;
            set => owner = value;
        }

        private bool forceDialogClose;
        internal bool ForceDialogClose
        {
            get => forceDialogClose;
            set => forceDialogClose = value;
        }
        private bool rememberWindowProperties;
        public bool RememberWindowProperties
        {
            get => rememberWindowProperties;
            set
            {
                rememberWindowProperties = value;
                RaisePropertyChanged("RememberWindowProperties");
            }
        }
        private bool rememberRegionCreationWindowProperties;
        public bool RememberRegionCreationWindowProperties
        {
            get => rememberRegionCreationWindowProperties;
            set
            {
                rememberRegionCreationWindowProperties = value;
                RaisePropertyChanged("RememberRegionCreationWindowProperties");
            }
        }
        private DefaultSettings defaultSettings;
        public DefaultSettings DefaultSettings
        {
            get => defaultSettings;
            set
            {
                defaultSettings = value;
                RaisePropertyChanged("DefaultSettings");
            }
        }
        public ObservableCollection<Wrappers.EarthworkSetWrapper> EarthworkSets =>
            viewModelMain.EarthworkSets; 

        public AddInRelayCommand OKCommand { get; private set; }

        /// <summary>
        /// A null SelectedSurfaceCreationES counts as valid, so only a selected set with errors
        /// blocks OK; one shading with errors among many is enough to disable the command.
        /// </summary>
        private bool CanExecuteOK(object e) =>
             !DefaultSettingsViewModel.DefaultSettings.HasErrors
                && (SurfaceCreationSettingsViewModel.SelectedSurfaceCreationES == null
                    || !SurfaceCreationSettingsViewModel.SelectedSurfaceCreationES.HasErrors)
                    && !ShadeSettingsViewModel.Shadings.Any(s => s.HasErrors)
                    && !LabelAndReportSettingsViewModel.LabelSettings.HasErrors
                    && !ExcelOrTableExportSettingsViewModel.ExcelOrTableExportSettings.HasErrors
                    && !DigitFormattingSettingsViewModel.DigitFormattings.HasErrors;

        private void ExecuteOK(object e)
        {
            try
            {
                UserSettings.Default.RememberLastWindowSizeAndPosition = RememberWindowProperties;
                UserSettings.Default.OffsetFormSettings.RememberLastWindowSizeAndPosition = RememberRegionCreationWindowProperties;
                // Each sub-view-model saves in turn; an exception from one skips every later save,
                // and the catch reports it.
                DefaultSettingsViewModel.SaveSettings();
                SurfaceCreationSettingsViewModel.SaveSettings();
                ShadeSettingsViewModel.SaveSettings();
                LabelAndReportSettingsViewModel.SaveSettings();
                ExcelOrTableExportSettingsViewModel.SaveSettings();
                DigitFormattingSettingsViewModel.SaveSettings();
                // Runs after every sub-view-model has saved, so any values they write into these
                // settings are included in this save.
                Properties.Settings.Default.Save();

                // Runs after the saves, so they still see the full list; an empty list would throw
                // ArgumentOutOfRangeException here.
                SurfaceCreationSettingsViewModel.SurfaceCreationEarthworkSets.RemoveAt(0); // this removes the Default Item from the list.

                // The main view model takes this collection object itself rather than a new list.
                viewModelMain.EarthworkSets = SurfaceCreationSettingsViewModel.SurfaceCreationEarthworkSets;

                // The queued commands depend on ForceDialogClose and on the main view model's
                // DisplayTotalRow; when ForceDialogClose is false, none are added.
                if (ForceDialogClose)
                {
                    viewModelMain.AddCommand("RICHTEXTBOX_FONT_TAHOMA,8");
                    if (viewModelMain.DisplayTotalRow)
                    {
                        viewModelMain.AddCommand("HELIX_LINE_TYPE_DASHED");
                        viewModelMain.AddCommand("RICHTEXTBOX_TEXT_ALIGN_RIGHT");
                        viewModelMain.AddCommand("RICHTEXTBOX_FONT_STYLE_BOLD");
                        viewModelMain.AddCommand("RICHTEXTBOX_FONT_UNDERLINE_DOUBLE");
                        viewModelMain.AddCommand("RICHTEXTBOX_TEXT_NEW_LINE");
                    }
                }
                // Reached only when every step above has succeeded.
                SettingsSaved.Invoke();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Apply Settings", WindowHandle);
            }
        }
    }
}
