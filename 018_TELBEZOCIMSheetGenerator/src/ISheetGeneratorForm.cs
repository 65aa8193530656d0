using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Represents a entry form for the SheetGenerator.
    /// </summary>
    /// <remarks>
    /// *** THIS INTERFACE SHOULD NOT BE CHANGED - IT IS USED IN THE SHEET GENERATOR, AND SITES USING CUSTOM SHEET GENERATOR FORMS ***
    /// </remarks>
    internal interface ISheetGeneratorForm : IWin32Window
    {
        /// <summary>
        /// Sets the <see cref="System.Windows.Forms.FormWindowState"/> property.
        /// </summary>
        /// <param name="value">The new value, a <see cref="System.Windows.Forms.FormWindowState"/> object, for the property.</param>
        new FormWindowState WindowState { get; set; }
        /// <summary>
        /// Gets the <see cref="System.Windows.Forms.Form.IsDisposed"/> property.
        /// </summary>
        /// <value>The value of the property, a <b>bool</b> object.</value>
        bool IsDisposed { get; }

        /// <summary>
        /// Gets the <see cref="Document"/> property.
        /// </summary>
        /// <value>The value of the property, a <see cref="Autodesk.AutoCAD.ApplicationServices.Document">Document</see> object.</value>
        Document Document { get; set; }

        /// <summary>
        /// Changes the interface so only certain functions are enabled.
        /// </summary>
        /// <param name="enable">Enable the controls for the specified state.</param>
        void EnableControls(bool enable);
        /// <summary>
        /// Displays the Sheet Generator entry form.
        /// </summary>
        /// <remarks>
        /// *** THIS METHOD SHOULD NOT BE CHANGED - IT IS USED TO CONVERT A Form INTO A ISheetGeneratorForm ***
        /// </remarks>
        new void Show();
    }
}
