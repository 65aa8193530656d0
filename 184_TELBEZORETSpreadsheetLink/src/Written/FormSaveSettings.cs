// The dialog that saves the current settings into the project under a name: no folder holds it, so it is written from
// its caller. It lists the names the project holds; Save (OK) saves under the typed or chosen name, Save as copy saves
// a copy under that name, Delete removes the settings kept in the project.
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal class FormSaveSettings : Form
    {
        private readonly ListBox _names = new ListBox { Dock = DockStyle.Fill };
        private readonly TextBox _name = new TextBox { Dock = DockStyle.Top };
        private bool _saveAsCopy;
        private bool _delete;

        internal FormSaveSettings(ProjectSettingsDS settingsInProject)
        {
            Text = "Save Settings";
            if (settingsInProject != null)
                _names.Items.AddRange(settingsInProject.Setting.Select(r => (object)r.Name).ToArray());
            _names.SelectedIndexChanged += (s, e) => { if (_names.SelectedItem != null) _name.Text = (string)_names.SelectedItem; };
            var save = new Button { Text = "Save", DialogResult = DialogResult.OK };
            var copy = new Button { Text = "Save as copy" };
            var delete = new Button { Text = "Delete", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            copy.Click += (s, e) => { _saveAsCopy = true; DialogResult = DialogResult.OK; };
            delete.Click += (s, e) => _delete = true;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.AddRange(new Control[] { save, copy, delete, cancel });
            Controls.AddRange(new Control[] { _names, _name, buttons });
            AcceptButton = save;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(360, 260);
        }

        internal bool IsSaveAsCopySelected() => _saveAsCopy;

        internal bool IsDeleteSettingsSelected() => _delete;

        internal string GetSelectedSettingName() => _delete ? string.Empty : _name.Text.Trim();
    }
}
