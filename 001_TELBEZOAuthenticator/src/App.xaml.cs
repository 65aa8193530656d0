/*
 * Handles application startup by creating the main window with the command-line arguments and
 * showing it.
 */
namespace TELBEZO.Authenticator
{
    #region Using Directives

    using System.Windows;

    #endregion

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region Methods
        private void App_Startup(
            object sender,
            StartupEventArgs e)
        {
            // The window itself parses and validates these arguments.
            MainWindow window = new MainWindow(e.Args);
            window.Show();
        }
        #endregion
    };
}
