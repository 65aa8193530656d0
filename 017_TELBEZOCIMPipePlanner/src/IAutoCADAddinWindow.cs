/*
 * Window contract: modeless or modal showing, window state, write-only Ready flag.
 */
using System.Windows;

namespace TELBEZO.CIM.PipePlanner
{
    internal interface IAutoCADAddinWindow
    {
        void Show();
        bool? ShowDialog();

        WindowState WindowState { get; set; }

        bool Ready { set; }
    }
}
