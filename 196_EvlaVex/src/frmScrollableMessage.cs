using System.Drawing;
using System.Windows.Forms;

namespace EvlaVex
{
    // Written from its caller: a dialog showing a long message (txtMessage) with an OK button.
    internal class frmScrollableMessage : Form
    {
        internal TextBox txtMessage;

        public frmScrollableMessage()
        {
            txtMessage = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            Button btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(txtMessage);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            ClientSize = new Size(520, 300);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Setup";
        }
    }
}
