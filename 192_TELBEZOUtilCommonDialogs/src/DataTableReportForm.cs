using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.Util.CommonDialogs
{
    /// <summary>
    /// Dialog reporting a table (written from its callers, PipePlanner's duplicate-name and part-attribute reports): a
    /// message above the table's rows, read-only, with an OK button; the caption is the application's name.
    /// </summary>
    public class DataTableReportForm : Form
    {
        private readonly Label lblMessage = new Label { Name = "lblMessage", Dock = DockStyle.Top, AutoSize = false, Height = 40, Padding = new Padding(6) };

        private readonly DataGridView dgvReport = new DataGridView
        {
            Name = "dgvReport", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public DataTableReportForm(string title, string message, DataTable report)
        {
            Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(dgvReport);
            Controls.Add(lblMessage);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnOK;
            Text = title;
            lblMessage.Text = message;
            Report = report;
            dgvReport.DataSource = report;
            ClientSize = new Size(500, 350);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        /// <summary>The table the dialog shows.</summary>
        public DataTable Report { get; }

        public string Message => lblMessage.Text;
    }
}
