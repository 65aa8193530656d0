using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.Util.CommonDialogs
{
    /// <summary>
    /// Dialog showing a long text in a read-only scrolling box, with an OK button.
    /// </summary>
    public class ScrollableTextMessage : Form
    {
        private readonly TextBox txtMessage = new TextBox
        {
            Name = "txtMessage", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
            Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f)
        };

        public ScrollableTextMessage()
        {
            Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(txtMessage);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnOK;
            ClientSize = new Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        public ScrollableTextMessage(string message) : this()
        {
            SetMessage(message);
        }

        public void SetMessage(string message)
        {
            // Bare line feeds are shown as line breaks too.
            txtMessage.Text = (message ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n");
            txtMessage.Select(0, 0);
        }
    }
}
