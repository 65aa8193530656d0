using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// The rename dialog MainForm opens for a linked view (in no folder): the current name to edit; OK gives the new name
    /// (trimmed), which MainForm checks.
    /// </summary>
    internal class frmRename : Form
    {
        private readonly TextBox txtName = new TextBox { Location = new Point(12, 12), Width = 300 };

        internal frmRename(string name)
        {
            Text = StringsAddIn.Common_RenameViewTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(324, 76);
            txtName.Text = name;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(156, 44) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(237, 44) };
            Controls.AddRange(new Control[] { txtName, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        internal string NewName => txtName.Text.Trim();
    }
}
