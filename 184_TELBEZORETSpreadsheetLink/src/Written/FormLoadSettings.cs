// The dialog that picks one of the settings kept in the project to load: no folder holds it, so it is written from its
// caller (OK with a name chosen).
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal class FormLoadSettings : Form
    {
        private readonly ListBox _names = new ListBox { Dock = DockStyle.Fill };

        internal FormLoadSettings(ProjectSettingsDS settingsInProject)
        {
            Text = "Load Settings";
            _names.Items.AddRange(settingsInProject.Setting.Select(r => (object)r.Name).ToArray());
            if (_names.Items.Count > 0) _names.SelectedIndex = 0;
            var ok = new Button { Text = "Load", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { _names, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(300, 240);
        }

        internal string GetSelectedSettingName() => (string)_names.SelectedItem ?? string.Empty;
    }
}
