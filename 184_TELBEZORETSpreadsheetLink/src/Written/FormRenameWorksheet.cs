// The dialog the spreadsheet window opens to rename its active worksheet: no folder holds it, so it is written from
// its caller (constructed with the current name; GetNewName gives the name typed, or the current one when cancelled).
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal class FormRenameWorksheet : Form
    {
        private readonly string _currentName;
        private readonly TextBox _txtName = new TextBox { Dock = DockStyle.Top };

        internal FormRenameWorksheet(string currentName)
        {
            _currentName = currentName;
            Text = "Rename Worksheet";
            _txtName.Text = currentName;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { _txtName, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(300, 90);
        }

        internal string GetNewName() => DialogResult == DialogResult.OK && !string.IsNullOrWhiteSpace(_txtName.Text) ? _txtName.Text.Trim() : _currentName;
    }
}
