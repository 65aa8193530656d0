using System;
using System.Windows;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    /// <summary>
    /// The options view model's construction and the members its window and pages call (written from those
    /// callers): one page for each group of settings, over the main window's sets.
    /// </summary>
    internal partial class OptionWindowViewModel
    {
        internal OptionWindowViewModel(ViewModelMain viewModelMain) : base(Commands.GetAddIn(), "Options")
        {
            this.viewModelMain = viewModelMain;
            DefaultSettings = new DefaultSettings();
            RememberWindowProperties = UserSettings.Current.RememberLastWindowSizeAndPosition;
            RememberRegionCreationWindowProperties = UserSettings.Current.OffsetFormSettings.RememberLastWindowSizeAndPosition;
            DefaultSettingsViewModel = new DefaultSettingsViewModel(this);
            SurfaceCreationSettingsViewModel = new SurfaceCreationSettingsViewModel(this);
            ShadeSettingsViewModel = new ShadeSettingsViewModel();
            LabelAndReportSettingsViewModel = new LabelAndReportSettingsViewModel(this);
            ExcelOrTableExportSettingsViewModel = new ExcelOrTableExportSettingsViewModel(this);
            DigitFormattingSettingsViewModel = new DigitFormattingSettingsViewModel();
            OKCommand = new AddInRelayCommand(ExecuteOK, CanExecuteOK, this, "saving the options");
            SettingsSaved = () => CloseAction?.Invoke();
        }

        /// <summary>Closes the options window.</summary>
        public Action CloseAction { get; set; }

        /// <summary>Whether the options belong to the main window (otherwise to the region creation window).</summary>
        internal bool IsMainWindow { get; private set; }

        internal void AdaptToMainWindowOrRegionCreationWindow(Window window) => Owner = window;

        internal void SetWindowType(bool isMainWindow) => IsMainWindow = isMainWindow;

        /// <summary>The window the pages' dialogs open over.</summary>
        internal Window GetOwnerWindow() => Owner;
        internal Window HandleOwnerWindow() => Owner;
        internal Window GetCivilWindowHandle() => Owner;
    }
}
