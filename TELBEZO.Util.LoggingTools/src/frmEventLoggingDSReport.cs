using System.Data;
using System.Windows.Forms;

namespace TELBEZO.Util.LoggingTools
{
    /// <summary>Shows all events of an <see cref="EventLoggingDS"/> as a report that can be saved.</summary>
    public partial class frmEventLoggingDSReport : Form
    {
        private readonly ReportViewerSettings _settings;

        public frmEventLoggingDSReport(string applicationName, ReportViewerSettings settings)
        {
            _settings = settings;
            Text = string.IsNullOrEmpty(settings.ReportName) ? applicationName : applicationName + " - " + settings.ReportName;
            Width = 800;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;

            DataGridView grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                DataSource = ReportTable(),
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
            };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            Button close = new Button { Text = "Close", DialogResult = DialogResult.OK };
            Button save = new Button { Text = "Save..." };
            save.Click += (s, e) => Save();
            buttons.Controls.Add(close);
            buttons.Controls.Add(save);
            Controls.Add(grid);
            if (settings.BannerLines != null && settings.BannerLines.Count > 0)
            {
                Controls.Add(new Label { Dock = DockStyle.Top, Text = string.Join(System.Environment.NewLine, settings.BannerLines), AutoSize = true });
            }
            Controls.Add(buttons);
            CancelButton = close;
        }

        /// <summary>The events in the order and with the columns the settings ask for.</summary>
        internal DataTable ReportTable()
        {
            DataTable table = new DataTable("Report");
            string[] columns = _settings.ShowSourceColumnBeforeMessage
                ? new[] { "EventDateTime", "Severity", "Source", "Message", "Details", "UserName", "ComputerName" }
                : new[] { "EventDateTime", "Severity", "Message", "Source", "Details", "UserName", "ComputerName" };
            foreach (string c in columns)
            {
                table.Columns.Add(c, c == "EventDateTime" ? typeof(System.DateTime) : typeof(string));
            }
            if (_settings.EventLoggingDS != null)
            {
                foreach (EventLoggingDS.EventRow row in _settings.EventLoggingDS.Event)
                {
                    DataRow r = table.NewRow();
                    foreach (string c in columns)
                    {
                        r[c] = c == "Severity" ? row.SeverityRow.Name : row[c];
                    }
                    table.Rows.Add(r);
                }
            }
            if (_settings.AutoHideColumnsWithNoData)
            {
                foreach (string c in columns)
                {
                    bool empty = true;
                    foreach (DataRow r in table.Rows)
                    {
                        empty &= r.IsNull(c) || r[c].ToString().Length == 0;
                    }
                    if (empty)
                    {
                        table.Columns.Remove(c);
                    }
                }
            }
            return table;
        }

        private void Save()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "XML files (*.xml)|*.xml", FileName = _settings.DefaultShortFileNameNoExtension })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _settings.EventLoggingDS.SaveToXMLFile(dialog.FileName);
                }
            }
        }
    }
}
