using System.Windows;

namespace TELBEZO.Wpf.Shared
{
    /// <summary>
    /// All Add-in windows must implement <c>IAddinWindow</c> in order to provide services to
    /// end user.  Brings a measure of buffer between WPF and Windows Forms.  Since all windows
    /// must implement this interface, it is the responsibilty of the implementor of the interface
    /// to delegate the three methods/properties to the Window that's being extended.
    /// </summary>
    public interface IAddinWindow
    {
        /// <summary>
        /// Shows the Window to the user.
        /// </summary>
        void Show();

        /// <summary>
        /// Shows the Window modally to the user.
        /// </summary>
        /// <returns>
        /// True if successful, false if abandoned.  Can also be null because WPF
        /// documentation says it could be null but I can't conceive of a condition
        /// when that would happen where it's non-modal (which if I have my guess
        /// right is non-modal).
        /// </returns>
        bool? ShowDialog();

        /// <summary>
        /// Used as an interop to either close or minimize the Window.
        /// </summary>
        WindowState WindowState { get; set; }
    }
}
