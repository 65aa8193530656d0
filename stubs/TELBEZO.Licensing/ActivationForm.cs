// Stand-in for TELBEZO.Licensing.ActivationForm: asks for the user and serial to activate with.
using System.Windows.Forms;

namespace TELBEZO.Licensing
{
    public class ActivationForm : Form
    {
        private readonly TextBox userBox = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox serialBox = new TextBox { Dock = DockStyle.Top };

        public ActivationForm()
        {
            Text = "Activate License";
            var ok = new Button { Text = "Activate", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { serialBox, new Label { Text = "Serial", Dock = DockStyle.Top }, userBox, new Label { Text = "User", Dock = DockStyle.Top }, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string User { get => userBox.Text; set => userBox.Text = value; }

        public string Serial { get => serialBox.Text; set => serialBox.Text = value; }
    }
}
