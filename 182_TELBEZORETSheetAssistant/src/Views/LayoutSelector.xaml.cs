/*
 * Lets the user pick a layout file, previews it here, and on Select passes the chosen path to the
 * MainWindow given to the constructor. SelectFilePath_Click opens a file dialog, stores the path,
 * enables SelectButton and draws a preview. Select_Click then saves the path to
 * UserSettings.Default.LoadConfigFileName, loads the image into the main window's
 * LoadConfigSheetCanvas, has it reload its new-sheets panel, and closes. configFilePath is only
 * set at the point where SelectButton is enabled.
 */
using TELBEZO.RET.SheetAssistant.Helpers;
using TELBEZO.RET.SheetAssistant.Settings;
using TELBEZO.Util.LoggingTools;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.RET.SheetAssistant.Views
{
    /// <summary>
    /// Interaction logic for LayoutSelector.xaml
    /// </summary>
    public partial class LayoutSelector : Window
    {
        private MainWindow mainWindowReference;
        /// <summary>
        /// Null until a file is picked; each later pick overwrites it.
        /// </summary>
        private string configFilePath;
        public LayoutSelector(MainWindow _mainWindow)
        {
            InitializeComponent();
            mainWindowReference = _mainWindow;
        }

        private void SelectFilePath_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Filter = TELBEZO.RET.SheetAssistant.SharedUtil.EnvironmentInfo._(3000374)
                };

                // ShowDialog returns a nullable bool, so this comparison skips both false and
                // null.
                if (openFileDialog.ShowDialog() == true)
                {
                    FilePath.Text = openFileDialog.FileName;
                    SelectButton.IsEnabled = true;
                    configFilePath = openFileDialog.FileName;
                    // Passes false here, whereas Select_Click passes true when loading into the
                    // main window's canvas.
                    PreviewHandler.Instance.LoadImage(openFileDialog.FileName, PreviewCanvas, false);
                }
            }
            catch (Exception) { }
        }

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Should save path to memory
                UserSettings.Default.LoadConfigFileName = configFilePath;
                // The setting is written first. If loading the image or reloading the panel
                // throws, the exception is reported and Close is skipped, so the window stays
                // open.
                PreviewHandler.Instance.LoadImage(configFilePath, mainWindowReference.LoadConfigSheetCanvas, true);
                mainWindowReference.LoadNewSheetsPanelFromLayoutSelector();
                Close();
            }
            catch (Exception ex) { Note29Logging.PostMessageToBugScene(ex, TELBEZO.RET.SheetAssistant.SharedUtil.EnvironmentInfo._(3001043), this); }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex) { Note29Logging.PostMessageToBugScene(ex, TELBEZO.RET.SheetAssistant.SharedUtil.EnvironmentInfo._(3001069), this); }
        }
    }
}
