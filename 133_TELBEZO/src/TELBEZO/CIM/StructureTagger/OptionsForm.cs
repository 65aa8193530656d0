using System;
using System.Windows.Forms;

namespace TELBEZO.CIM.StructureTagger
{
    /// <summary>The add-in's options: keep the window's size and position, allow picking profile view parts. Saved on OK.</summary>
    internal class OptionsForm : Form
    {
        private CheckBox rememberWindowCheckBox;
        private CheckBox profileViewSelectionCheckBox;
        private Button okButton;
        private Button cancelButton;

        internal OptionsForm()
        {
            rememberWindowCheckBox = new CheckBox { Text = "Remember window size and position", AutoSize = true, Dock = DockStyle.Top };
            profileViewSelectionCheckBox = new CheckBox { Text = "Allow selecting parts in profile views", AutoSize = true, Dock = DockStyle.Top };
            okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            okButton.Click += okButton_Click;
            Controls.Add(profileViewSelectionCheckBox);
            Controls.Add(rememberWindowCheckBox);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Text = "Options";
            rememberWindowCheckBox.Checked = Properties.Settings.Default.RememberLastWindowSizeAndPosition;
            profileViewSelectionCheckBox.Checked = Properties.Settings.Default.AllowProfileViewSelection;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.RememberLastWindowSizeAndPosition = rememberWindowCheckBox.Checked;
            Properties.Settings.Default.AllowProfileViewSelection = profileViewSelectionCheckBox.Checked;
            Properties.Settings.Default.Save();
        }
    }
}
