using System.Collections.Generic;
using System.Windows.Forms;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>Lets the user pick one of the given columns (a title block), written from its caller.</summary>
    internal class SetCheckBoxForm : Form
    {
        private readonly ListBox list;

        internal SetCheckBoxForm(string title, List<string> columns)
        {
            Text = title;
            Width = 360;
            Height = 320;
            StartPosition = FormStartPosition.CenterParent;
            list = new ListBox { Dock = DockStyle.Fill };
            foreach (string column in columns)
            {
                list.Items.Add(column);
            }

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(list);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The chosen column, or null when none is chosen.</summary>
        internal string GetSelectedColumn() => list.SelectedItem as string;

        internal void SelectColumn(string column) => list.SelectedItem = column;
    }
}
