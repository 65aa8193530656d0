using System.Data;
using System.Windows.Forms;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>Shows a table of results (errors of a creation run) read-only, written from its callers.</summary>
    internal class GridForm : Form
    {
        private readonly DataGridView grid;

        internal GridForm(string title, DataTable table)
        {
            Text = title;
            Width = 800;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                DataSource = table
            };
            var close = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(grid);
            Controls.Add(close);
            AcceptButton = close;
        }
    }
}
