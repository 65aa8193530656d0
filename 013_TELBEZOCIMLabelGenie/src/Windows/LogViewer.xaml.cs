/*
 * Shows a ProcessLog in a modal window centred on the main window, and closes it when a button is
 * clicked.
 */
using System.Windows;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging;

namespace TELBEZO.CIM.LabelGenie.Windows
{
    /// <summary>
    ///     LogViewer.xaml 的交互逻辑
    /// </summary>
    public partial class LogViewer : Window
    {
        /// <summary>
        /// Private, so the window can only be opened through the static ShowDialog.
        /// </summary>
        private LogViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Blocks until the window closes; the log becomes the DataContext for the window's
        /// bindings.
        /// </summary>
        internal static void ShowDialog(ProcessLog log)
        {
            new LogViewer
                {
                    Owner = MainWindow.Instance,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    DataContext = log
                }.ShowDialog();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Closing ends the modal ShowDialog call in the static method.
            Close();
        }
    }
}
