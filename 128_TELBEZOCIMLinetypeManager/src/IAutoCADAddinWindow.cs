using System.Windows;

namespace TELBEZO.CIM.LinetypeManager
{

    /// <summary>
    /// Interface for "Add-in" windows
    /// </summary>
    internal interface IAutoCADAddinWindow
    {
        void Show();
        bool? ShowDialog();
        WindowState WindowState { get; set; }
        /// <summary>
        /// Write-only here, so callers can set readiness but not read it.
        /// </summary>
        bool Ready { set; }
    }
}
