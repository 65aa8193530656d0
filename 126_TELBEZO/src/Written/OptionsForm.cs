using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>LayerBoss's options: whether a window opens where and as large as it was last closed.</summary>
    internal class OptionsForm : Form
    {
        private readonly CheckBox _remember = new CheckBox { Text = "Remember the last window size and position", AutoSize = true, Location = new Point(12, 16) };

        /// <param name="isLayerBoss">Whether the window's size and position are remembered now (the box starts so).</param>
        internal OptionsForm(bool isLayerBoss)
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(116, 52) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(197, 52) };
            Text = Common.GetApplicationDisplayName() + " Options";
            ClientSize = new Size(284, 87);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { _remember, ok, cancel });
            _remember.Checked = isLayerBoss;
        }

        internal bool RememberLastWindowSizeAndPositiion => _remember.Checked;

        internal bool GetRememberWindowSizeAndPosition() => _remember.Checked;

        internal bool GetRememberLastWindowSizeAndPosition() => _remember.Checked;
    }
}
