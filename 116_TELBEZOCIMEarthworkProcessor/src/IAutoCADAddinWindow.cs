/*
 * Window contract for the add-in, alongside a delegate for progress events.
 */
namespace TELBEZO.CIM.EarthworkProcessor
{
    internal interface IAutoCADAddinWindow
    {
        void Show();

        /// <summary>
        /// Nullable result, matching WPF's Window.ShowDialog.
        /// </summary>
        bool? ShowDialog();

        System.Windows.WindowState WindowState { get; set; }

        /// <summary>
        /// Set-only, so callers can flag readiness but not read it back.
        /// </summary>
        bool Ready { set; }
    }

    internal delegate void ProgressEventHandler(object sender, TELBEZO.CIM.EarthworkProcessor.ProgressEventArgs e);
}
