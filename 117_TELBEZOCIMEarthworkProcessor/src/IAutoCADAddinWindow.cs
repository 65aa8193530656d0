/*
 * Minimal window contract: Show, ShowDialog, WindowState, plus a write-only Ready flag.
 */
using System.Windows;

namespace TELBEZO.CIM.EarthworkProcessor
{
    internal interface IAutoCADAddinWindow
    {
        void Show();

        bool? ShowDialog();

        WindowState WindowState { get; set; }

        bool Ready { set; }
    }
}
