using System.Windows.Forms;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// Edits the phases' abbreviations (and "no abbreviation") in the shared dataset, written from its caller; OK keeps
    /// the edits, Cancel drops them.
    /// </summary>
    internal class PhaseAbbreviationForm : Form
    {
        internal PhaseAbbreviationForm()
        {
            ViewCreatorDS = Common.ViewCreatorDS;
            Text = "Phase Abbreviations";
            Width = 520;
            Height = 360;
            StartPosition = FormStartPosition.CenterParent;
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                DataSource = ViewCreatorDS.PhaseAbbreviation
            };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosed += (s, e) =>
            {
                if (DialogResult == DialogResult.OK)
                {
                    ViewCreatorDS.PhaseAbbreviation.AcceptChanges();
                }
                else
                {
                    ViewCreatorDS.PhaseAbbreviation.RejectChanges();
                }
            };
        }

        internal ViewCreatorDS ViewCreatorDS { get; }
    }
}
