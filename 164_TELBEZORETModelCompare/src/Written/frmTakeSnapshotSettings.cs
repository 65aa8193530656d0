using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.DashboardDALFile;

namespace TELBEZO.RET.ModelCompare
{
    /// <summary>
    /// The settings of a snapshot taken by hand (written from its caller, MainForm's TakeSnapshot): the snapshot file's
    /// name (beside the model by default) and, where asked, the filters on the dashboard library's filter panel, starting
    /// from the default filters.
    /// </summary>
    internal class frmTakeSnapshotSettings : Form
    {
        internal TextBox FileNameTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly ctlGetProjectDataFilters filtersPanel;
        private readonly GetProjectDataFilters defaultFilters;

        internal frmTakeSnapshotSettings(Document document, bool showFilterSettings)
        {
            Text = "Take Snapshot";
            Size = new Size(640, showFilterSettings ? 560 : 160);
            StartPosition = FormStartPosition.CenterParent;
            defaultFilters = Common.GetDefaultFilters();
            string folder = string.IsNullOrWhiteSpace(document.PathName) ? Common.GetDashboardDataFolder() : Path.GetDirectoryName(document.PathName);
            FileNameTextBox.Text = Path.Combine(folder, Common.fileUtil.GetDefaultSnapshotShortFileName(string.IsNullOrWhiteSpace(document.PathName) ? document.Title : document.PathName, ExportFileFormat.Xml, true));
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new System.Windows.Forms.Control[] { cancel, ok });
            AcceptButton = ok;
            CancelButton = cancel;
            if (showFilterSettings)
            {
                filtersPanel = new ctlGetProjectDataFilters { Dock = DockStyle.Fill };
                filtersPanel.Initialize(Common.GetDashboardContext(), defaultFilters, document, false);
                Controls.Add(filtersPanel);
            }
            Controls.Add(FileNameTextBox);
            Controls.Add(buttons);
        }

        /// <summary>The filters the panel shows, else the default filters.</summary>
        internal GetProjectDataFilters BuildGetProjectDataFilters() => filtersPanel != null ? filtersPanel.GetProjectDataFilters() : defaultFilters;
    }

    /// <summary>The category picker MainForm places on its category tab (written from its caller, which only parents it).</summary>
    internal class CatPickerControl : UserControl
    {
    }
}
