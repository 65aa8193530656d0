/*
 * Event handlers for the model comparison form send each toolbar action to a shared operation:
 * opening a model, exporting, printing or emailing the report. Each export, print and email action
 * has two handlers, one for the button part and one for its drop-down item, and both call the same
 * method. Failures are shown in an error dialog with a localized caption rather than escaping the
 * handler. The help and support entries open the same support dialog, and Dispose releases the
 * designer-created components.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using TELBEZO.Util.LoggingTools;

using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.FileReader.Graphics;
using TELBEZO.Revit.SuiteSettingsDAL;

using TELBEZO.Util.CommonDialogs;

using TELBEZO.Analytics.Client;

using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.DB;
using Parameter = Autodesk.Revit.DB.Parameter;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;

using TELBEZO.Util.DebugTools;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace TELBEZO.RET.ModelCompare
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// NoInlining stops the JIT from merging this handler into a caller, so it stays a distinct
        /// method at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenDocumentButton_Click(object sender, EventArgs e)
        {
            // Any exception thrown while opening is caught here, so a failed load shows an error
            // dialog titled for opening a model and the form stays open.
            try
            {
                OpenDocumentFile();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Localization.ModelCompare_OpenModel, this);
            }
        }


        /// <summary>
        /// The drop-down item and the button click below both call ExportReport, so export behaves
        /// the same from either part of the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportButton_DropDownItemClicked(object sender, EventArgs e)
        {
            try
            {
                ExportReport();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Localization.ModelCompare_ExportReport, this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportDropDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                ExportReport();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Localization.ModelCompare_ExportReport, this);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrintButton_DropDownItemClicked(object sender, EventArgs e)
        {
            try
            {
                PrintReport();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Localization.ModelCompare_PrintReport, this);
            }
        }

        /// <summary>
        /// Like the export pair, this print handler and its drop-down twin both call PrintReport
        /// and share one error caption.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrintDropDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                PrintReport();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Localization.ModelCompare_PrintReport, this);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EmailButton_DropDownItemClicked(object sender, EventArgs e)
        {
            try
            {
                EmailReport();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Localization.ModelCompare_EmailReport, this);
            }
        }

        /// <summary>
        /// Like the export and print pairs, this email handler and its drop-down twin both call
        /// EmailReport.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EmailDropDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                EmailReport();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Localization.ModelCompare_EmailReport, this);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SupportSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Common.ShowSupportDialog(TELBEZOSupportType.RET, this);
        }

        /// <summary>
        /// The Help button opens the same RET support dialog as the Support menu item, with this
        /// form as its owner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HelpButton_Click(object sender, EventArgs e)
        {
            Common.ShowSupportDialog(TELBEZOSupportType.RET, this);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created none, and managed components are
            // disposed only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call always runs, so the form's own resources are released even when no
            // components exist.
            base.Dispose(disposing);
        }
    }
}
