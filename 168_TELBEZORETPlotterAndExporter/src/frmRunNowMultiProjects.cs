/*
 * Lets the user pick which open, non-family Revit documents to process and set log and e-mail
 * options, then closes with Yes only when the choices pass validation. The constructor fills the
 * checkboxes from the default settings and lists the documents. The caller reads DialogResult,
 * then GetCheckedDocs and the public checkboxes. Any other way of closing leaves the result as No.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.LoggingTools;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.PlotterAndExporter
{
  internal partial class frmRunNowMultiProjects : System.Windows.Forms.Form
  {
    // ******************************
    public frmRunNowMultiProjects()
    {
      InitializeComponent();

      // Starting at No means the dialog reports No unless Run now passes every check.
      this.DialogResult = DialogResult.No;

      this.chkLog.Checked = Common.GetPlotterAndExporterDefaultSettings().CreateLogFiles;
      this.chkShowLog.Checked = Common.GetPlotterAndExporterDefaultSettings().RunNowShowLogWhenDone;
      this.chkEmailLog.Checked = Common.GetPlotterAndExporterDefaultSettings().RunNowEmailLog;
      this.txtWhereToSend.Text = Common.GetPlotterAndExporterDefaultSettings().RunNowEmailToAddress;

			clbProject.Items.Clear();

			// Each remaining document is wrapped in a DocumentItem, so the list shows a file name
			// while keeping the Document itself.
			foreach (Document doc in Common.RevitUIApplication.Application.Documents )
			{
        // skip family docs
        if ( doc.IsFamilyDocument )
          continue;

				DocumentItem item = new DocumentItem();
				string s = "";
				// A failure reading PathName is swallowed and leaves the name empty. A blank path
				// also gives an empty name, while "C:\P\Tower.rvt" shows as "Tower".
				try
				{
					s = doc.PathName;
				}
				catch { }

				if (string.IsNullOrWhiteSpace(s))
					s = "";

				item.Name = System.IO.Path.GetFileNameWithoutExtension(s);
				item.Document = doc;

				clbProject.Items.Add(item);
			}
		}

		// =============================================================================
    internal List<Document> GetCheckedDocs()
    {
			List<Document> result = new List<Document>();

			// Documents come back in the order their checked items appear in the list.
			foreach ( DocumentItem item in clbProject.CheckedItems )
      {
				result.Add(item.Document);
      }

      return result;
    }
    // ******************************
    private void btnCancel_Click(System.Object sender, System.EventArgs e)
    {
      this.DialogResult = DialogResult.No;
      this.Close();
    }
    // ******************************
    private void btnRunNow_Click(System.Object sender, System.EventArgs e)
    {
			// The checks run in order. The first one to fail shows its message and returns without
			// closing, so DialogResult stays No.
			if (clbProject.CheckedItems.Count == 0)
      {
				MessageBox.Show(this, "Please select at least one project to run", Common.SUITE_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      if (this.chkEmailLog.Checked)
			{
				if (string.IsNullOrWhiteSpace(Common.GetPlotterAndExporterDefaultSettings().EmailServer))
				{
					MessageBox.Show(this, "No email server is specified. Log file will not be sent." + " Email Server" + " information can be specified in /Settings/Settings.aspx.", "No Email Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

        // Settings are validated only when e-mailing is chosen. Any error-level event shows the
        // error viewer and stops the run.
        EventLoggingDS ds = Common.GetPlotterAndExporterDefaultSettings().ValidateData(false);
        if (ds.GetEventCount(SeverityLevel.Error) > 0)
        {
          frmErrorsOrWarnings view = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(ds, "Settings", 
            "The following", false, true, false, false, false, null));
          view.ShowDialog(this);
          return;
        }


        if (string.IsNullOrWhiteSpace(this.txtWhereToSend.Text ))
				{
					MessageBox.Show(this, "Either specify an email address to send the log file to or do not select to do so."
					  + " Specify the email address to send the log file to or go to /Settings/Settings.aspx to do so.",
						"No Email Addreses", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// The address format is checked by the e-mail helper, which is built from the
				// database connection string.
				EmailFunctions functs = new EmailFunctions(Common.GetDBConnectionString());
				if (functs.IsEmailAddressOfValidFormat(this.txtWhereToSend.Text ) == false)
				{
					MessageBox.Show(this, "Either specify an email address to send the log file to or do not select to do so."
					  + " Specify the email address to send the log file to or go to /Settings/Settings.aspx to do so.",
						"No Email Addreses", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

      this.DialogResult = DialogResult.Yes;
      this.Close();
    }
		// **********************************
		private class DocumentItem
		{
			public string Name;
			public Document Document;

			/// <summary>
			/// The CheckedListBox shows each item by calling ToString, so this name is the text the
			/// user sees.
			/// </summary>
			public override string ToString()
			{
				return this.Name;
			}
		}
	}
}
