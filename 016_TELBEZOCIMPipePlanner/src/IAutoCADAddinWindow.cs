/*
 * The window members the add-in relies on: modeless Show, modal ShowDialog returning a nullable
 * result, read/write WindowState, and a write-only Ready flag.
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
