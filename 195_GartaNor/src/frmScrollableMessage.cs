using System.Drawing;
using System.Windows.Forms;

namespace GartaNor
{
    // Written from its caller: a dialog showing a long message (rtbMessage) with an OK button.
    internal class frmScrollableMessage : Form
    {
        internal RichTextBox rtbMessage;

        public frmScrollableMessage()
        {
            rtbMessage = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, ScrollBars = RichTextBoxScrollBars.Vertical };
            Button btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(rtbMessage);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            ClientSize = new Size(520, 300);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "TELBEZO Deployment";
        }
    }
}
