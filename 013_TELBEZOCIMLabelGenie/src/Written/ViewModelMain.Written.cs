using System.Windows;
using TELBEZO.AutoCAD.Storage.Models;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.ViewModels;
using TELBEZO.CIM.LabelGenie.ViewModels.UserControls;
using TELBEZO.Wpf.Shared.Handles;

namespace TELBEZO.CIM.LabelGenie
{
    /// <summary>
    /// ViewModelMain's constructor and first view (the file holds neither; written from MainWindow, its caller, and
    /// from the members the class uses).
    /// </summary>
    internal partial class ViewModelMain
    {
        public ViewModelMain(Window parentWindow) : base(Commands.GetAddIn(), new Win32WinFormWrapper(parentWindow))
        {
            _parentWindow = parentWindow;
            _storageBag = new StorageBag("TELBEZO_LABELGENIE");
            _settings = new SettingsFile();
            LoadSettings(SettingsFile.LoadAutoOrDefault());
            Progress = new ProgressNotifier();
            AddUpdateCommand = CreateLicensedCommand("Add/Update Labels", AddUpdateWindow);
            DrawingSettingsViewModel = new DrawingSettingsViewModel(this);
            FormattingPanelViewModel = new FormattingPanelViewModel(this);
            DataContentsViewModel = new DataContentsViewModel(this);
            LabelPanelViewModel = new LabelPanelViewModel(this);
            parentWindow.Closed += SaveUserSettings;
        }

        /// <summary>
        /// Shows the settings stored in the drawing by the last Add/Update, without the picks of objects that are
        /// gone; a drawing without them keeps the last session's settings.
        /// </summary>
        public void SetDefaultView()
        {
            var stored = GetSettings(_storageBag.Key);
            if (stored == null)
            {
                return;
            }

            SaveUserSettings(stored);
            LoadSettings(stored);
        }
    }
}
