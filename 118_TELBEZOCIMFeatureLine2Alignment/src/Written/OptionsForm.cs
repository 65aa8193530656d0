using System;
using System.Windows.Forms;

namespace TELBEZO.CIM.FeatureLine2Alignment
{
    /// <summary>
    /// Options dialog (written from its caller, the main window's options command) with one setting: whether the main
    /// window keeps its size and position. The setting is saved only when OK is clicked.
    /// </summary>
    internal class OptionsForm : Form
    {
        private readonly CheckBox cbRememberWindowPosition;
        private readonly Button bOk;
        private readonly Button bCancel;

        internal OptionsForm()
        {
            cbRememberWindowPosition = new CheckBox { AutoSize = true, Left = 13, Top = 13, Text = "Remember window size and position for next session" };
            bOk = new Button { Text = "OK", Left = 219, Top = 120, DialogResult = DialogResult.OK };
            bCancel = new Button { Text = "Cancel", Left = 300, Top = 120, DialogResult = DialogResult.Cancel };
            bOk.Click += OnOkClick;
            Controls.AddRange(new Control[] { cbRememberWindowPosition, bOk, bCancel });
            AcceptButton = bOk;
            CancelButton = bCancel;
            ClientSize = new System.Drawing.Size(384, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Options";
            cbRememberWindowPosition.Checked = Properties.Settings.Default.RememberLastWindowSizeAndPosition;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            Properties.Settings.Default.RememberLastWindowSizeAndPosition = cbRememberWindowPosition.Checked;
            Properties.Settings.Default.Save();
        }
    }
}
