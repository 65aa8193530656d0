using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.Util.UserControls.WPF
{
    /// <summary>
    /// A flat button for a window's tool strip; its handlers open a context menu under it or run a
    /// command.
    /// </summary>
    public class ToolStripButton : Button
    {
        public ToolStripButton()
        {
            SetResourceReference(StyleProperty, ToolBar.ButtonStyleKey);
            Focusable = false;
            Padding = new Thickness(6, 2, 6, 2);
        }
    }
}
