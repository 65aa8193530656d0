// The add-in's options dialog (the main window's Options): no folder holds it, so it is written from the options
// UserSettings keeps; OK saves them.
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal class FormOptions : Form
    {
        private readonly CheckBox _remember = new CheckBox { Text = "Remember the window size and position", AutoSize = true };
        private readonly CheckBox _askToSave = new CheckBox { Text = "Ask to save the settings before closing", AutoSize = true };
        private readonly CheckBox _overwriteWarning = new CheckBox { Text = "Warn before overwriting an edited worksheet", AutoSize = true };
        private readonly CheckBox _autoFocus = new CheckBox { Text = "Focus the window when the mouse hovers over it", AutoSize = true };
        private readonly CheckBox _sortingWarning = new CheckBox { Text = "Warn about sorting and filtering", AutoSize = true };
        private readonly CheckBox _unitSymbolWarning = new CheckBox { Text = "Warn when unit symbols are hidden or shown", AutoSize = true };
        private readonly CheckBox _autoSave = new CheckBox { Text = "Save the project automatically", AutoSize = true };

        internal FormOptions()
        {
            Text = "Options";
            UserSettings settings = UserSettings.Default;
            _remember.Checked = settings.RememberLastWindowSizeAndPosition;
            _askToSave.Checked = settings.AskToSaveSettingsBeforeClosing;
            _overwriteWarning.Checked = settings.DisplayOverwriteWarningIfWorksheetIsEdited;
            _autoFocus.Checked = settings.AutoFocusWindowOnMouseHover;
            _sortingWarning.Checked = settings.DisplaySortingAndFilteringWarning;
            _unitSymbolWarning.Checked = settings.DisplayHideShowUnitSymbolWarning;
            _autoSave.Checked = settings.AutoSaveProject;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(new Control[] { _remember, _askToSave, _overwriteWarning, _autoFocus, _sortingWarning, _unitSymbolWarning, _autoSave, ok, cancel });
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(360, 280);
            ok.Click += (s, e) => Save();
        }

        private void Save()
        {
            UserSettings settings = UserSettings.Default;
            settings.RememberLastWindowSizeAndPosition = _remember.Checked;
            settings.AskToSaveSettingsBeforeClosing = _askToSave.Checked;
            settings.DisplayOverwriteWarningIfWorksheetIsEdited = _overwriteWarning.Checked;
            settings.AutoFocusWindowOnMouseHover = _autoFocus.Checked;
            settings.DisplaySortingAndFilteringWarning = _sortingWarning.Checked;
            settings.DisplayHideShowUnitSymbolWarning = _unitSymbolWarning.Checked;
            settings.AutoSaveProject = _autoSave.Checked;
            settings.Save();
        }
    }
}
