/*
 * Lets the user pick a layout file and previews its viewport loops in this window. On Select it
 * stores the file name in the user settings, draws the same file on the main window's canvas and
 * reloads that window's new-sheets panel. Each time the window is built, the constructor gives
 * PreviewHandler a fresh layout selector view model.
 */
using System;
using System.Windows;
using TELBEZO.RET.SheetAssistant.Helpers;
using TELBEZO.RET.SheetAssistant.Settings;
using Microsoft.Win32;
using TELBEZO.RET.SheetAssistant.Strings;

namespace TELBEZO.RET.SheetAssistant.Views
{
    /// <summary>
    /// Interaction logic for LayoutSelector.xaml
    /// </summary>
    public partial class LayoutSelector : Window
    {
        private MainWindow mainWindow;
        private string selectedFile;


        public LayoutSelector(MainWindow _mainWindow)
        {
            InitializeComponent();
            mainWindow = _mainWindow;
            PreviewHandler.Instance.LayoutSelectorVM = new ViewModels.LayoutSelectorViewModel();
        }

        private void OpenFileDialog(object sender, RoutedEventArgs e)
        {
            try
            {
                var ofd = new OpenFileDialog { Filter = LayoutSelectorStrings.WindowFileDialog };
                var result = ofd.ShowDialog();

                if (result == true)
                {
                    // Only a confirmed dialog fills in the path, enables Select and remembers the
                    // file. Cancelling leaves the earlier choice as it was.
                    FilePath.Text = ofd.FileName;
                    SelectButton.IsEnabled = true;
                    selectedFile = ofd.FileName;

                    // The last argument is false for this local preview and true when drawing onto
                    // the main window.
                    PreviewHandler.Instance.DisplayViewportLoopsFromFile(ofd.FileName, PreviewCanvas, false);
                }
            }
            catch (Exception)
            {
            }
        }

        private void ButtonSelect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The setting is saved before drawing, so it holds the new file name even if a
                // later step throws and is logged.
                UserSettings.Default.LoadConfigFileName = selectedFile;

                PreviewHandler.Instance.DisplayViewportLoopsFromFile(selectedFile, mainWindow.LoadConfigSheetCanvas, true);
                mainWindow.LoadNewSheetsPanelFromLayoutSelector();

                this.Close();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, Strings.SheetAssistantLogging.LogErrorCatchMessage16, this);
            }
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, Strings.SheetAssistantLogging.LogErrorCatchMessage17, this);
            }
        }
    }
}
