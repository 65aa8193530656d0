namespace TELBEZO.CIM.LabelGenie.Windows {
    
    
    /// <summary>
    /// SurfaceContourSettingsDialog
    /// </summary>
    internal partial class SurfaceContourSettingsDialog : System.Windows.Window {
        private readonly TELBEZO.CIM.LabelGenie.ViewModels.SurfaceContourVM _viewModel;

        /// <summary>
        /// SurfaceContourSettingsDialog Constructor
        /// </summary>
        private SurfaceContourSettingsDialog(TELBEZO.CIM.LabelGenie.Classes.Settings.LabelSettings settings) {
            this.InitializeComponent();
            this._viewModel = new TELBEZO.CIM.LabelGenie.ViewModels.SurfaceContourVM(settings);
            this.DataContext = this.ViewModel;
        }
        
        internal static void ShowSettings(TELBEZO.CIM.LabelGenie.Classes.Settings.LabelSettings settings) {
            SurfaceContourSettingsDialog dialog = new SurfaceContourSettingsDialog(settings);
            dialog.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            dialog.Owner = MainWindow.GetInstance();
            dialog.ShowDialog();
        }
        
        private TELBEZO.CIM.LabelGenie.ViewModels.SurfaceContourVM ViewModel {
            get { return this._viewModel; }
        }
        
        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            Close();
        }
        
        private void OkButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.ViewModel.LabelSettings.SurfaceContourSettings = this.ViewModel.Settings;
            Close();
        }
    }
}
