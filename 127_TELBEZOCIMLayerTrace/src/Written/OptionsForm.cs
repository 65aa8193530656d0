using System;
using System.Drawing;
using System.Windows.Forms;
using TELBEZO.CIM.LayerTrace.Properties;

namespace TELBEZO.CIM.LayerTrace
{
    /// <summary>The add-in's options: whether the main window opens where and as large as it was last closed.</summary>
    internal class OptionsForm : Form
    {
        private readonly CheckBox _remember = new CheckBox { Text = "Remember the last window size and position", AutoSize = true, Location = new Point(12, 16) };

        internal OptionsForm()
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(116, 52) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(197, 52) };
            Text = TELBEZOLayerTraceResources.MsgBoxTitle;
            ClientSize = new Size(284, 87);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { _remember, ok, cancel });
            _remember.Checked = Settings.Default.RememberLastWindowSizeAndPosition;
            ok.Click += (s, e) => SaveOptions();
        }

        private void SaveOptions()
        {
            Settings.Default.RememberLastWindowSizeAndPosition = _remember.Checked;
            Settings.Default.Save();
        }
    }
}
