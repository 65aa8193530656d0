using System.Windows.Forms;

namespace TELBEZO.CIM.PartsSwapper.Forms
{
    /// <summary>The dialog MainForm keeps a reference to (MainForm.retainSizeDialogForm); this version opens none.</summary>
    internal class RetainSizeDialogForm : Form
    {
    }
}
