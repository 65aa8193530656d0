// Written from its callers (PlotterAndExporter, ModelCompare): shows the instructions for editing scheduled tasks, read
// from a rich-text file, with a box to stop showing them.
namespace TELBEZO.Util.ScheduledTaskTools
{
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class frmScheduledTaskEditingInstructions : Form
    {
        public CheckBox chkDontShowMeThisAgain = new CheckBox { Text = "Don't show me this again", Dock = DockStyle.Left, AutoSize = true };

        public frmScheduledTaskEditingInstructions(string instructionsRtfFile)
        {
            Text = "Editing Scheduled Tasks";
            Size = new Size(560, 420);
            StartPosition = FormStartPosition.CenterParent;
            RichTextBox instructions = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };
            if (File.Exists(instructionsRtfFile)) instructions.LoadFile(instructionsRtfFile);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            bottom.Controls.Add(chkDontShowMeThisAgain);
            bottom.Controls.Add(ok);
            AcceptButton = ok;
            Controls.Add(instructions);
            Controls.Add(bottom);
        }
    }
}
