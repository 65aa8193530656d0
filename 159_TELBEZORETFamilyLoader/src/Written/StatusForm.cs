using System.Windows.Forms;

namespace TELBEZO.RET.FamilyLoader
{
    /// <summary>The window the loader reports to: its status line and progress; closing it cancels the rest.</summary>
    internal class StatusForm : Form, IForm
    {
        private readonly Label status = new Label { Dock = DockStyle.Top, AutoSize = true };
        private readonly ProgressBar progress = new ProgressBar { Dock = DockStyle.Top };

        internal StatusForm()
        {
            Text = Common.ApplicationName;
            Controls.Add(progress);
            Controls.Add(status);
            FormClosing += (sender, e) => Cancel = true;
        }

        public bool Cancel { get; private set; }

        public string StatusMessage
        {
            get => status.Text;
            set => status.Text = value;
        }

        public int StatusProgress
        {
            get => progress.Value;
            set => progress.Value = value;
        }
    }
}
