/*
 * Confirmation window with two buttons. Close shuts this window and then its owner, while Cancel
 * shuts only this window. In both handlers, any exception goes to PostMessageToBugScene together
 * with this window.
 */
using System.Windows;

namespace TELBEZO.RET.SheetAssistant.Views
{
    /// <summary>
    /// Interaction logic for CloseSheetAssistant.xaml
    /// </summary>
    public partial class CloseSheetAssistant : Window
    {
        public CloseSheetAssistant()
        {
            InitializeComponent();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
                // The owner is closed after this window, so choosing Close ends both windows.
                this.Owner.Close();
            }
            catch (System.Exception ex)
            {
                TELBEZO.Util.LoggingTools.Note29Logging.PostMessageToBugScene(ex, TELBEZO.RET.SheetAssistant.SharedUtil.EnvironmentInfo._(30002442), this);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (System.Exception ex)
            {
                TELBEZO.Util.LoggingTools.Note29Logging.PostMessageToBugScene(ex, TELBEZO.RET.SheetAssistant.SharedUtil.EnvironmentInfo._(31002903), this);
            }
        }
    }
}
