/*
 * Shows a ProcessLog in a modal window centred on the main window. The log itself becomes the
 * DataContext, so the XAML binds to it directly.
 */
using System.Windows;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging;

namespace TELBEZO.CIM.LabelGenie.Windows
{
    /// <summary>
    /// Interaction logic for LogViewer.xaml
    /// </summary>
    public partial class LogViewer : Window
    {
        private LogViewer()
        {
            InitializeComponent();
        }

        internal static void ShowLog(ProcessLog log)
        {
            var lv = new LogViewer
            {
                Owner = MainWindow.GetInstance(),
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                DataContext = log
            };
            // Blocks the caller until the viewer is closed.
            lv.ShowDialog();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
