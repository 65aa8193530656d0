using System;
using System.Windows;
using TELBEZO.CIM.PointFileConverter.ViewModels;

namespace TELBEZO.CIM.PointFileConverter
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
    {
        /// <summary>
        /// Creates the view model (which holds the licence, and refuses to be made without one), loads the values of
        /// the last use and shows the main window.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            MainViewModel viewModel;
            try
            {
                viewModel = new MainViewModel();
                viewModel.LoadValuesFromSettings();
            }
            catch (Exception exception)
            {
                Common.ShowException(exception, "starting", null);
                Shutdown();
                return;
            }
            new MainWindow(viewModel).Show();
        }
    }
}
