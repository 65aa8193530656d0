using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>A small borderless window showing one status message while a long look-up runs (written from its callers).</summary>
    internal class PopUpStatusForm : Form
    {
        private readonly Label messageLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public PopUpStatusForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(360, 90);
            Controls.Add(messageLabel);
        }

        public string Message
        {
            get { return messageLabel.Text; }
            set { messageLabel.Text = value; }
        }
    }
}
