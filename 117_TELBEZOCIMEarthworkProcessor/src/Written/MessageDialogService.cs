using System.Collections.Generic;
using System.Windows;
using TELBEZO.CIM.EarthworkProcessor.UserControls.Services;

namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// The main window's questions (written from its callers): a yes/no question with a list of details, and a
    /// yes/no/cancel question, each modal over its owner.
    /// </summary>
    internal class MessageDialogService
    {
        internal MessageDialogResult Show(Window owner, string title, string message, List<string> details, MessageDialogResult defaultResult)
        {
            var text = details == null || details.Count == 0 ? message : message + "\n\n" + string.Join("\n", details);
            var result = MessageBox.Show(owner, text, title, MessageBoxButton.YesNo, MessageBoxImage.Question,
                defaultResult == MessageDialogResult.Yes ? MessageBoxResult.Yes : MessageBoxResult.No);
            return result == MessageBoxResult.Yes ? MessageDialogResult.Yes : MessageDialogResult.No;
        }

        internal MessageDialogResult Show(Window owner, string title, string message, MessageDialogResult defaultResult)
        {
            var result = MessageBox.Show(owner, message, title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question,
                defaultResult == MessageDialogResult.Yes ? MessageBoxResult.Yes : defaultResult == MessageDialogResult.No ? MessageBoxResult.No : MessageBoxResult.Cancel);
            return result == MessageBoxResult.Yes ? MessageDialogResult.Yes : result == MessageBoxResult.No ? MessageDialogResult.No : MessageDialogResult.Cancel;
        }
    }
}
