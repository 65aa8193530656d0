using System.Windows.Forms;

namespace TELBEZO.CIM.PipeDesigner
{
    /// <summary>
    /// Tells that the picked parts don't make a valid run; OK picks again, Cancel ends the pick.
    /// </summary>
    internal class ErrorForm : Form
    {
        internal ErrorForm()
        {
            Text = Common.PluginName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(340, 100);
            var message = new Label { Text = "The selected parts don't form a run of one network. Pick them again?", AutoSize = false, Bounds = new System.Drawing.Rectangle(12, 12, 316, 40) };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new System.Drawing.Rectangle(172, 62, 75, 25) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new System.Drawing.Rectangle(253, 62, 75, 25) };
            Controls.AddRange(new Control[] { message, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
