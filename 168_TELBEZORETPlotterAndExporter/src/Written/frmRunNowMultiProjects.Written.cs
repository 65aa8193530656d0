using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win.UltraWinTree;
using TELBEZO.Licensing.Client;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.UserControls;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;
using TELBEZO.Revit.PrintingTools;
using TELBEZO.Products.Data;
using View = Autodesk.Revit.DB.View;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace TELBEZO.RET.PlotterAndExporter
{
    // Members frmRunNowMultiProjects's callers use that no piece declares, written from those calls.
    partial class frmRunNowMultiProjects
    {
        internal List<Document> GetSelectedDocuments() { return GetCheckedDocs(); }
        // The log file and the addresses the log is sent to, under the names the run reads them by.
        internal CheckBox chkSaveLogToFile => chkLog;
        internal TextBox txtEmailAddresses => txtWhereToSend;
        // The two options the run asks for that this dialog's layout lacks (its pause and result file options are other
        // ones): added below its options when the run first asks for them.
        private CheckBox combinePdfs, includeWarnings;
        internal CheckBox chkCombinePdfs => combinePdfs ?? (combinePdfs = AddOption("Combine the PDFs into one file", 184));
        internal CheckBox chkIncludeWarnings => includeWarnings ?? (includeWarnings = AddOption("Include warnings in the log", 204));

        private CheckBox AddOption(string text, int top)
        {
            CheckBox option = new CheckBox { AutoSize = true, Left = 33, Top = top, Text = text };
            Controls.Add(option);
            return option;
        }
    }
}
