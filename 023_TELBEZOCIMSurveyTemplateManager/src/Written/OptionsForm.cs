using System.Windows.Forms;

namespace TELBEZO.CIM.SurveyTemplateManager
{
    /// <summary>The add-in's options: whether a form keeps its last size and position. The caller saves the choice on OK.</summary>
    internal class OptionsForm : Form
    {
        private readonly CheckBox rememberWindowCheckBox;

        internal OptionsForm(bool rememberLastWindowSizeAndPosition)
        {
            rememberWindowCheckBox = new CheckBox { Text = "Remember window size and position", AutoSize = true, Dock = DockStyle.Top, Checked = rememberLastWindowSizeAndPosition };
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(rememberWindowCheckBox);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Text = "Options";
        }

        internal bool RememberLastWindowSizeAndPositiion => rememberWindowCheckBox.Checked;
    }
}
