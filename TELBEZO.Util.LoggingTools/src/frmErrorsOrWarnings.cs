using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.Util.LoggingTools
{
    /// <summary>
    /// Lists the errors and warnings of an <see cref="EventLoggingDS"/>; OK goes on, Cancel goes back.
    /// </summary>
    public class frmErrorsOrWarnings : Form
    {
        private readonly ErrorsOrWarningsViewerSettings _settings;

        public frmErrorsOrWarnings(EventLoggingDS myEventLoggingDS, string heading, string subHeading,
            bool showListViewErrors, bool showListViewWarnings, bool showWarningsIfErrors, bool showTreeViewErrors,
            string mySaveDialogFilter = null)
            : this(new ErrorsOrWarningsViewerSettings(myEventLoggingDS, heading, subHeading, showListViewErrors,
                showListViewWarnings, showWarningsIfErrors, showTreeViewErrors, false, mySaveDialogFilter))
        {
        }

        public frmErrorsOrWarnings(ErrorsOrWarningsViewerSettings settings)
        {
            _settings = settings;
            Text = settings.Heading;
            Width = 700;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;

            ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            list.Columns.Add("Severity", 90);
            list.Columns.Add("Source", 150);
            list.Columns.Add("Message", 430);
            foreach (EventLoggingDS.EventRow row in ShownEvents())
            {
                list.Items.Add(new ListViewItem(new[] { row.SeverityRow.Name, row.Source, row.Message }));
            }

            Label label = new Label { Dock = DockStyle.Top, Text = settings.SubHeading, Height = 40 };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            if (settings.SaveToFile)
            {
                Button save = new Button { Text = "Save..." };
                save.Click += (s, e) => Save();
                buttons.Controls.Add(save);
            }
            Controls.Add(list);
            Controls.Add(label);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Errors (and worse) always; warnings unless there are errors and the settings leave them out.</summary>
        internal EventLoggingDS.EventRow[] ShownEvents()
        {
            EventLoggingDS ds = _settings.EventLoggingDS ?? new EventLoggingDS();
            bool hasErrors = ds.Event.Any(r => r.SeverityID <= (int)SeverityLevel.Error);
            int worstShown = hasErrors && !_settings.ShowWarningsIfErrors ? (int)SeverityLevel.Error : (int)SeverityLevel.Warning;
            return ds.Event.Where(r => r.SeverityID <= worstShown).ToArray();
        }

        private void Save()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = _settings.SaveDialogFilter ?? "XML files (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _settings.EventLoggingDS.SaveToXMLFile(dialog.FileName);
                }
            }
        }
    }
}
