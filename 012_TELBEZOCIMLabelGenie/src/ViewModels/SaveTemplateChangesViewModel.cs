/*
 * View model for the prompt shown when label template settings have unsaved edits. It holds no
 * settings of its own: LabelSettings and SettingsFile pass through to the main view model, so a
 * save here changes the main view model's state too. Choosing to save asks for a .settings path,
 * writes the file, clears the edit state and closes the window with DialogResult true. Choosing to
 * proceed only records the choice and closes. The owning window must assign View before either
 * action runs, and the caller reads SelectedSaveTemplateChanges once the window has closed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Windows;
using TELBEZO.Wpf.Shared;
using Microsoft.Win32;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal partial class SaveTemplateChangesViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Set by the window's constructor; both actions close the window through it.
        /// </summary>
        internal Window View;

        private readonly ViewModelMain _viewModelMain;

        /// <summary>
        /// Read by the caller after the window closes to tell save, proceed and cancel apart.
        /// </summary>
        public SaveTemplateChanges SelectedSaveTemplateChanges;

        private LabelSettings LabelSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _viewModelMain.LabelSettings;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _viewModelMain.LabelSettings = value;
        }

        private SettingsFile SettingsFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _viewModelMain.SettingsFile;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _viewModelMain.SettingsFile = value;
        }

        public ICommand SaveAndProceedCommand { get; set; }
        public ICommand DontSaveAndProceedCommand { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectTemplateLocation(object sender)
        {
            try
            {
                // The manually selected anchor objects are replaced with an empty list before the
                // dialog opens, so they are cleared even when the user then cancels.
                SettingsFile.LabelSettings.AnchorFilter.ManuallySelectedObjects = new List<Handle>();
                // The dialog starts in the label settings folder from the user's current settings,
                // adds .settings when no extension is typed and asks before overwriting a file.
                var dlg = new SaveFileDialog() { AddExtension = true, DefaultExt = ".settings", ValidateNames = true, Filter = "Settings Files (.settings)|*.settings"
                    , InitialDirectory = UserSettings.LoadCurrent().LabelSettingsPath, OverwritePrompt = true};
                // If the user cancels the file dialog nothing is written and the edit state stays
                // dirty, so this window stays open and nothing is reported.
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    SettingsFile.Save(dlg.FileName);
                    // ResetEdit runs only after Save returns, so if writing the file throws, the
                    // edits stay marked as unsaved.
                    LabelSettings.ResetEdit();
                    _viewModelMain.CurrentFile = dlg.FileName;
                }
                else
                {
                    return;
                }
                // Reached only after a successful save; setting DialogResult true lets a
                // ShowDialog caller see the save as accepted.
                SelectedSaveTemplateChanges = SaveTemplateChanges.SaveAndProceed;
                View.DialogResult = true;
                View.Close();
            }
            catch (Exception exception)
            {
                ((AddIn)Commands.AddIn).ExceptionHandler.Show(exception, MethodBase.GetCurrentMethod()?.DeclaringType?.FullName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProceedWithoutSaving(object sender)
        {
            // DialogResult is left unset here, unlike the save path, so the caller has to read
            // SelectedSaveTemplateChanges to tell this choice apart from cancel.
            SelectedSaveTemplateChanges = SaveTemplateChanges.DontSaveAndProceed;
            View.Close();
        }
    }
}
