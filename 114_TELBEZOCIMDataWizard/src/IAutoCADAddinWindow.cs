namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Interface for a data wizard window in AutoCAD
    /// </summary>
    internal interface IAutoCADAddinWindow
    {
        /// <summary>
        /// Show the window
        /// </summary>
        void Show();
        /// <summary>
        /// Show the window as a dialog
        /// </summary>
        /// <returns>The user response</returns>
        System.Nullable<bool> ShowDialog();
        /// <summary>
        /// Window state property
        /// </summary>
        System.Windows.WindowState WindowState { get; set; }
        /// <summary>
        /// The AutoCAD document
        /// </summary>
        Autodesk.AutoCAD.ApplicationServices.Document Document { get; }
        /// <summary>
        /// Boolean to indicate the window is ready
        /// </summary>
        bool Ready { set; }
    }
}
