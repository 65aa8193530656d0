using System.Windows.Forms;

namespace TELBEZO.CIM.StructureTagger
{
    /// <summary>Lists the drawing's pipe networks with check boxes; OK returns the checked ones.</summary>
    internal class frmSelectNetworks : Form
    {
        internal CheckedListBox KCBNBJPCBMHDMGANLCIMALHDJIKAHJFNLPOB;
        private Button okButton;
        private Button cancelButton;

        internal frmSelectNetworks()
        {
            KCBNBJPCBMHDMGANLCIMALHDJIKAHJFNLPOB = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(KCBNBJPCBMHDMGANLCIMALHDJIKAHJFNLPOB);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Text = "Select Pipe Networks";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
