using System;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Written from its callers: the progress window GetProjectData shows when asked
    /// (showProgress), titled by the caller, with a Cancel button when the caller allows cancelling.
    /// </summary>
    internal class GetProjectDataProgressForm : Form
    {
        private readonly Label messageLabel = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly ProgressBar progressBar = new ProgressBar { Dock = DockStyle.Top, Minimum = 0, Maximum = 100 };
        private readonly Button cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Bottom };

        internal GetProjectDataProgressForm(string title, bool allowCancel)
        {
            Text = string.IsNullOrEmpty(title) ? "Reading Project Data" : title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, allowCancel ? 80 : 56);
            Controls.Add(progressBar);
            Controls.Add(messageLabel);
            if (allowCancel)
            {
                cancelButton.Click += (sender, e) => CancelRequested = true;
                Controls.Add(cancelButton);
            }
        }

        internal bool CancelRequested { get; private set; }

        /// <summary>Shows the message (kept when null) and percentage, and lets the window handle its events.</summary>
        internal void UpdateProgress(string message, int percent)
        {
            if (message != null)
                messageLabel.Text = message;
            progressBar.Value = Math.Max(0, Math.Min(100, percent));
            Application.DoEvents();
        }
    }
}
