/*
 * Declares the contract for a sheet generator window, which can enable or disable its input
 * controls.
 */
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    internal interface ISheetGeneratorForm : System.Windows.Forms.IWin32Window
    {
        // Methods
        void EnableControls(bool enabled);
    }


}
