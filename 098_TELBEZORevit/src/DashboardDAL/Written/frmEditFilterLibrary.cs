// Written from its caller (PlotterAndExporter's model-compare settings): the filter library editor: lists the snapshot
// filter files of the library folder and deletes the one chosen.
namespace TELBEZO.Revit.DashboardDAL
{
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public class frmEditFilterLibrary : Form
    {
        private readonly ListBox filters = new ListBox { Dock = DockStyle.Fill };
        private readonly string libraryFolder;

        /// <summary>The licence answer and the library description the caller holds are kept with the folder edited.</summary>
        public frmEditFilterLibrary(object eulaValue, string libraryFolder, object filterLibraryInformation)
        {
            EulaValue = eulaValue;
            FilterLibraryInformation = filterLibraryInformation;
            this.libraryFolder = libraryFolder;
            Text = "Filter Library";
            Size = new Size(480, 360);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button close = new Button { Text = "Close", DialogResult = DialogResult.OK };
            Button delete = new Button { Text = "Delete" };
            delete.Click += (s, e) => { if (filters.SelectedItem != null) { File.Delete(Path.Combine(libraryFolder, (string)filters.SelectedItem)); Reload(); } };
            buttons.Controls.AddRange(new Control[] { close, delete });
            Controls.Add(filters);
            Controls.Add(buttons);
            Reload();
        }

        public object EulaValue { get; }

        public object FilterLibraryInformation { get; }

        private void Reload()
        {
            filters.Items.Clear();
            if (Directory.Exists(libraryFolder)) filters.Items.AddRange(Directory.GetFiles(libraryFolder).Select(Path.GetFileName).OrderBy(n => n).Cast<object>().ToArray());
        }
    }
}
