/*
 * Sets up the main modeless window. It sends analytics, creates MainViewModel as the DataContext
 * and registers the overlay. It fills the about panel with release notes and gives the licence
 * header a view model built from a local licence file, or from the user's licence data location
 * when that file is absent. The window closes when no document is active, and focus refreshes the
 * licence state.
 */
using System.Windows;
using TELBEZO.CIM.AutoGrader;
using Autodesk.AutoCAD.ApplicationServices;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using TELBEZO.CIM.AppLicensingUtils;

namespace TELBEZO.CIM.AutoGrader
{
	public partial class MainWindow
	{
        public MainWindow()
        {
            Analytics.Analytics.SetFeatureName("Auto Grader 2 (CIM)");
            InitializeComponent();
            this.DataContext = new MainViewModel();
            Analytics.Analytics.SendFeatureView("MainWindow");

            Overlay.Register(new OverlayVM(this.DataContext as MainViewModel, this), OverlayVM.Mapping);           

            var av = new TELBEZO.UI.AboutViewModel(new AboutControl());
            av.ToolName = "Auto Grader 2 (CIM)";
            av.AboutControl.dgReleaseNotes.ItemsSource = TELBEZO.UI.ReleaseNoteUtilities.CreateReleaseNoteFromFile(System.IO.Path.Combine(AutoGrader.UserFilesDir, "ReleaseNotes.txt"));
            z.Children.Add(new TELBEZO.UI.AboutControl(av));

            string licenseFile = System.IO.Path.Combine(AutoGrader.UserFilesDir, "LicenseFile.ctclicense");
            // The licence file in the user files folder takes precedence over the LicenseData.xml
            // in the configured location.
            if (System.IO.File.Exists(licenseFile)) {
                HeaderItem.DataContext = new LicenseInformationViewModel(Products.CIM__AutoGrader, licenseFile);
            }
            else {
                HeaderItem.DataContext = new LicenseInformationViewModel(Products.CIM__AutoGrader, System.IO.Path.Combine(UserSettings.Default.LicenseDataLocation, @"AutoGrader\LicenseData.xml"));
            }
            

            // A document activation change with no document closes the window.
            AcadApp.DocumentManager.DocumentActivationChanged += (sender, eventargs) => { if(eventargs.Document is null) { this.Close(); } };

            Common.SetCivil3DActiveWindow(-1);
            AcadApp.AddModelessWindow(this);
        }

        
        private void HelpLink_OnClick(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            TELBEZO.UI.RunGetHelp.RetrieveHelpPage(AutoGrader.UserFilesDir);
        }

        private void BtnHelp_OnClick(object sender, RoutedEventArgs e)
        {
            var mainViewModel = DataContext as MainViewModel;
            // OpenEditFamily does not read its argument; it opens the edit dialog for the selected
            // family.
            mainViewModel.OpenEditFamily(sender);
        }

        private void MainWindowAcadBase_GotFocus(object sender, RoutedEventArgs e)
        {
            if(this.HeaderItem.DataContext != null) {
                ((LicenseInformationViewModel)this.HeaderItem.DataContext).UpdateLicenseInformation();
            }

            var mainViewModel = DataContext as MainViewModel;
            mainViewModel.UpdateLicenseStatus();
        }
    }
}
