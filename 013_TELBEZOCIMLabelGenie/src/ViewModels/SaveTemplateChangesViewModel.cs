using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Handles;
using System;
using System.Windows;
using System.Windows.Input;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    /// <summary>
    /// Backs the dialog that asks whether to save changed label settings before going on.
    /// ParentWindow must be set before either command runs.
    /// </summary>
    internal class SaveTemplateChangesViewModel : CivilViewModelBase
    {
        internal Window ParentWindow;
        private readonly ViewModelMain _ViewModelMain;
        private LabelSettings _LabelSettings { get => this._ViewModelMain.LabelSettings; set => this._ViewModelMain.LabelSettings = value; }
        private SettingsFile _SettingsFile { get => this._ViewModelMain.SettingsFile; set => this._ViewModelMain.SettingsFile = value; }

        /// <summary>
        /// User's option from SaveTemplateChanges window.
        /// </summary>
        public SaveTemplateChanges SaveTemplateChanges;

        // Private Fields
        private ICommand _saveAndProceedCommand;
        private ICommand _dontSaveAndProceedCommand;

        /// <summary>
        /// View model observing the SaveTemplateChanges window.
        /// </summary>
        /// <param name="viewModelMain">Pass the property _ViewMOdelMain in view model parent.</param>
        /// <param name="selectedFileName">File name of the selected label setting.</param>
        public SaveTemplateChangesViewModel(ViewModelMain viewModelMain, string selectedFileName)
            : base(Commands.CivilAddIn, "Save Template Changes", new Win32WinFormWrapper(MainWindow.Instance))
        {
            this._ViewModelMain = viewModelMain;
            this.SaveAndProceedCommand = new AddInRelayCommand(this.SaveAndProceed);
            this.DontSaveAndProceedCommand = new AddInRelayCommand(this.DontSaveAndProceed);
        }

        /// <summary>
        /// Command on Save And Proceed button.
        /// </summary>
        public ICommand SaveAndProceedCommand { get => _saveAndProceedCommand; set => _saveAndProceedCommand = value; }

        /// <summary>
        /// Command on Don't Save And Proceed button.
        /// </summary>
        public ICommand DontSaveAndProceedCommand { get => _dontSaveAndProceedCommand; set => _dontSaveAndProceedCommand = value; }

        // Private Methods
        /// <summary>
        /// Save the label style preset(s) before proceeding.
        /// </summary>
        /// <param name="obj"></param>
        private void SaveAndProceed(object obj)
        {
            try
            {
                // The selected objects are cleared before saving so they are not written to the
                // file.
                this._SettingsFile.LabelSettings.AnchorFilter.ManuallySelectedObjects = [];
                var fd = new System.Windows.Forms.SaveFileDialog
                {
                    AddExtension = true,
                    DefaultExt = ".lg",
                    ValidateNames = true,
                    Filter = "Label Genie Settings (*.lg)|*.lg",
                    InitialDirectory = UserSettings.Default.LabelSettingsPath,
                    OverwritePrompt = true
                };

                // If the dialog is cancelled, nothing is saved or reset, so the window stays open
                // and nothing is recorded.
                if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this._SettingsFile.Save(fd.FileName);
                    // The edit state is reset only after a successful save, so a failed save keeps
                    // the settings marked as changed.
                    this._LabelSettings.ResetEdit();
                    this._ViewModelMain.CurrentFile = fd.FileName;
                }
                else
                {
                    return;
                }

                this.SaveTemplateChanges = SaveTemplateChanges.SaveAndProceed;
                ParentWindow.DialogResult = true;
                ParentWindow.Close();
            }
            catch (Exception ex)
            {
                // A failure leaves the window open and SaveTemplateChanges unchanged, so the user
                // can try again or choose not to save.
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Saving template", null);
            }
        }

        /// <summary>
        /// Do not save the template and just proceed.
        /// </summary>
        /// <param name="obj"></param>
        private void DontSaveAndProceed(object obj)
        {
            this.SaveTemplateChanges = SaveTemplateChanges.DontSaveAndProceed;
            // DialogResult is not set here, so ShowDialog returns false or null for this choice.
            // Callers should read SaveTemplateChanges instead.
            ParentWindow.Close();
        }
    }
}
