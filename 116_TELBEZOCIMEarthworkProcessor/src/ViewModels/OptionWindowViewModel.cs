/*
 * View model for an options window that groups several settings pages. The constructor creates one
 * child view model per page and passes itself to four of them, so those pages can reach shared
 * state such as EarthworkSets, which reads through to the main view model. OKCommand is enabled
 * only while none of the checked settings report errors. When OK runs, each page saves its user
 * settings, Properties.Settings.Default is saved, the edited earthwork sets replace the main view
 * model's list, and okAction runs last.
 */
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using System.Windows;
using TELBEZO.CIM.EarthworkProcessor.Helpers;
using TELBEZO.RET.AppLicensing;
using TELBEZO.CIM.EarthworkProcessor.Properties;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    internal class OptionWindowViewModel : ViewModelBase
    {
        #region Fields
        readonly ViewModelMain mainViewModel;
        readonly DefaultSettingsViewModel defaultSettingsViewModel;
        readonly SurfaceCreationSettingsViewModel surfaceCreationSettingsViewModel;
        readonly ShadeSettingsViewModel shadeSettingsViewModel;
        readonly LabelAndReportSettingsViewModel labelAndReportSettingsViewModel;
        readonly ExcelOrTableExportSettingsViewModel excelOrTableExportSettingsViewModel;
        DigitFormattingSettingsViewModel digitFormattingSettingsViewModel;
        /// <summary>
        /// OK calls this as its final step with no null check, so it must be assigned before the
        /// command can execute.
        /// </summary>
        Action okAction;
        Window _optionWindow;
        private bool _rememberWindowProperties;
        #endregion
        #region Public Properties

        public DefaultSettingsViewModel DefaultSettingsViewModel
        {
            get
            {
                return defaultSettingsViewModel;
            }
        }
        public SurfaceCreationSettingsViewModel SurfaceCreationSettingsViewModel
        {
            get
            {
                return surfaceCreationSettingsViewModel;
            }
        }
        public ShadeSettingsViewModel ShadeSettingsViewModel
        {
            get
            {
                return shadeSettingsViewModel;
            }
        }
        public LabelAndReportSettingsViewModel LabelAndReportSettingsViewModel
        {
            get
            {
                return labelAndReportSettingsViewModel;
            }
        }
        public ExcelOrTableExportSettingsViewModel ExcelOrTableExportSettingsViewModel
        {
            get
            {
                return excelOrTableExportSettingsViewModel;
            }
        }
        public DigitFormattingSettingsViewModel DigitFormattingSettingsViewModel { get => digitFormattingSettingsViewModel; set => digitFormattingSettingsViewModel = value; }
        #endregion
        #region Commands
        public Action OkAction
        {
            get
            {
                return okAction;
            }

            set
            {
                okAction = value;
            }
        }

        public Window OptionWindow
        {
            get
            {
                return this._optionWindow;
            }

            set
            {
                this._optionWindow = value;
            }
        }
        public bool RememberWindowProperties
        {
            get => this._rememberWindowProperties;
            set
            {
                this._rememberWindowProperties = value;
                OnPropertyChanged("RememberWindowProperties");
            }
        }

        /// <summary>
        /// CanOK does not check this object; it checks defaultSettingsViewModel.DefaultSettings
        /// instead.
        /// </summary>
        DefaultSettings defaultSettings = new DefaultSettings();
        public DefaultSettings DefaultSettings { get => defaultSettings; set { defaultSettings = value; OnPropertyChanged("DefaultSettings"); } }
        /// <summary>
        /// Has no storage of its own and reads mainViewModel.EarthworkSets on each access, so after
        /// OK reassigns that list this property returns the new collection.
        /// </summary>
        public ObservableCollection<EarthworkSetWrapper> EarthworkSets { get => mainViewModel.EarthworkSets; }
        public RelayCommand OKCommand { get; private set; }
        #endregion
        #region Constructor
        public OptionWindowViewModel(ViewModelMain mainViewModel)
        {
            this.mainViewModel = mainViewModel;
            // Only the default, surface-creation, label/report and export pages get a reference
            // back to this view model; the shade and digit-formatting pages are built without one.
            defaultSettingsViewModel = new DefaultSettingsViewModel(this);
            surfaceCreationSettingsViewModel = new SurfaceCreationSettingsViewModel(this);
            shadeSettingsViewModel = new ShadeSettingsViewModel();
            labelAndReportSettingsViewModel = new LabelAndReportSettingsViewModel(this);
            excelOrTableExportSettingsViewModel = new ExcelOrTableExportSettingsViewModel(this);
            digitFormattingSettingsViewModel = new DigitFormattingSettingsViewModel();

            // The empty catch means a failure while reading stored settings leaves the defaults in
            // place. Construction still continues to create OKCommand below.
            try
            {
                // Apply user settings for this per user window if set previously
                this.RememberWindowProperties = UserSettings.Default.RememberLastWindowSizeAndPosition;
                surfaceCreationSettingsViewModel.CreateSurfaceFolder = UserSettings.Default.EarthworkProcessorSettings.CreateSurfaceFolder;
            }
            catch
            {
            }
            OKCommand = new RelayCommand(OK, CanOK);
        }
        /// <summary>
        /// Returns true only when every check passes. A null SelectedSurfaceCreationES counts as
        /// valid, and an empty Shadings collection passes because Any returns false.
        /// </summary>
        private bool CanOK(object param)
        {
            if (!defaultSettingsViewModel.DefaultSettings.HasErrors &&
                (surfaceCreationSettingsViewModel.SelectedSurfaceCreationES == null ||
                !surfaceCreationSettingsViewModel.SelectedSurfaceCreationES.HasErrors) &&
                !shadeSettingsViewModel.Shadings.Any(s => s.HasErrors) &&
                !labelAndReportSettingsViewModel.LabelSettings.HasErrors &&
                !excelOrTableExportSettingsViewModel.ExcelOrTableExportSettings.HasErrors &&
                !digitFormattingSettingsViewModel.DigitFormattings.HasErrors)
                return true;
            return false;
        }

        private void OK(object param)
        {
            try
            {
                // This is written before the page saves and before the Save call, so it is
                // persisted together with them.
                UserSettings.Default.RememberLastWindowSizeAndPosition = RememberWindowProperties;
                defaultSettingsViewModel.SaveUserSettings();
                surfaceCreationSettingsViewModel.SaveUserSettings();
                shadeSettingsViewModel.SaveUserSettings();
                labelAndReportSettingsViewModel.SaveUserSettings();
                excelOrTableExportSettingsViewModel.SaveUserSettings();
                digitFormattingSettingsViewModel.SaveUserSettings();
                Properties.Settings.Default.Save();

                // Index 0 holds the Add Surface entry that the main window must not get. If the
                // collection is empty, RemoveAt throws and the catch below handles it, after the
                // settings have already been saved.
                surfaceCreationSettingsViewModel.SurfaceCreationEarthworkSets.RemoveAt(0); // Remove Add Surface tab.
                // Hands the surface-creation collection to the main view model's EarthworkSets
                // setter. Raising TabItemsSource next makes bound tabs pick up the change.
                mainViewModel.EarthworkSets = surfaceCreationSettingsViewModel.SurfaceCreationEarthworkSets;
                mainViewModel.OnPropertyChanged("TabItemsSource");

                // The total properties are re-announced only when the total row is shown, so
                // bindings recompute cut, fill, net, waste and swell for the new sets.
                if (mainViewModel.DisplayTotalRow)
                {
                    mainViewModel.OnPropertyChanged("CutTotal");
                    mainViewModel.OnPropertyChanged("FillTotal");
                    mainViewModel.OnPropertyChanged("NetTotal");
                    mainViewModel.OnPropertyChanged("WasteTotal");
                    mainViewModel.OnPropertyChanged("SwellTotal");
                }
                // Runs only if every step above succeeded; any exception skips it and goes to the
                // handler.
                okAction();
            }
            catch (Exception ex)
            {
                // The exception goes to Common.ProcessException with the text from SP.Str(1670)
                // and a null third argument; okAction is not invoked on this path.
                Common.ProcessException(ex, SP.Str(1670), null);
            }
        }

        #endregion

    }
}
