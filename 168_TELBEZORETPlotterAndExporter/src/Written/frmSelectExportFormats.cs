using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.RET.PlotterAndExporterData;

namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// Asks which other export formats a format's settings are copied to (written from its callers): the message above a
    /// checked list of the formats offered, OK and Cancel; the checked formats are read back after OK.
    /// </summary>
    internal class frmSelectExportFormats : Form
    {
        private readonly Label messageLabel = new Label { Dock = DockStyle.Top, Height = 60 };
        private readonly CheckedListBox formatsList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly List<ExportFormat> formats;

        public frmSelectExportFormats(List<ExportFormat> exportFormats, string message)
        {
            formats = exportFormats ?? new List<ExportFormat>();
            Text = "Select Export Formats";
            Size = new Size(420, 360);
            StartPosition = FormStartPosition.CenterParent;
            messageLabel.Text = message ?? string.Empty;
            foreach (ExportFormat format in formats) formatsList.Items.Add(ExportFormatUtils.GetDisplayName(format));
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(formatsList);
            Controls.Add(messageLabel);
            Controls.Add(buttons);
        }

        /// <summary>The formats checked, in the order offered.</summary>
        public List<ExportFormat> SelectedExportFormats
        {
            get { return formatsList.CheckedIndices.Cast<int>().Select(i => formats[i]).ToList(); }
        }

        // The other names the settings forms read the checked formats by.
        public List<ExportFormat> GetSelectedFormats() { return SelectedExportFormats; }
        public List<ExportFormat> GetSelectedExportFormats() { return SelectedExportFormats; }
        public List<ExportFormat> GetSelectedJobFormats() { return SelectedExportFormats; }
        public List<ExportFormat> GetSelectedExportFormatsList() { return SelectedExportFormats; }
    }
}
