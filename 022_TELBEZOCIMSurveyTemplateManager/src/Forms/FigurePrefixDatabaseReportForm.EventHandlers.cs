/*
 * Event handlers and helpers for the figure prefix report form. They cover grid clicks, report
 * population, and the help, about, options, support, licensing and exit commands. The report
 * button branches on the shared Common.CurrentUserCommand. It passes this form, option states read
 * from Commands and FilePath to a Commands method that fills the report. Import and exit write a
 * UserCommand into that shared value and then close the form; the FormClosed handler then ends the
 * analytics session and disposes the license. Most click handlers catch exceptions and show them
 * through Common.ShowErrorDialog with text looked up by numeric id, while the cell-click handlers
 * discard exceptions silently.
 */
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.Licensing.Client2;
using TELBEZO.Client.Shared.Data;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Client.Shared.Utils;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using Acad = Autodesk.AutoCAD;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;
using AcEd = Autodesk.AutoCAD.EditorInput;
using AcBrx = Autodesk.AutoCAD.Runtime;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Shared;
using System.Diagnostics;


namespace TELBEZO.CIM.SurveyTemplateManager.Forms
{
    public partial class FigurePrefixDatabaseReportForm : System.Windows.Forms.Form
	{
        #region METHODS

        /// <summary>
        /// Handles click event to modify or populate the figure prefix report.
        /// </summary>
        private void HandleModifyDescriptionKeyClick(object sender, System.EventArgs e)
        {
            try
            {
                // The branch depends on the command already stored in Common.CurrentUserCommand,
                // so the same button builds a different report depending on how this form was
                // reached.
                if (Common.CurrentUserCommand == UserCommand.ModifyDescriptionKeySet)
                {
                    // The diff report takes all three figure prefix option flags plus the target
                    // name from Commands, so each flag is read at click time rather than cached.
                    Commands.PopulateFigurePrefixDiffReport(Commands.IsFigurePrefixFirstOptionChecked(),
                        Commands.IsFigurePrefixSecondOptionChecked(),
                        Commands.IsFigurePrefixThirdOptionChecked(),
                        this, Commands.GetFigurePrefixTargetName(),
                        FilePath);
                }
                else
                {
                    // Unbinding MainGrid before the figure report is built means the grid no
                    // longer shows rows from an earlier binding; the diff branch above does not do
                    // this.
                    MainGrid.DataSource = null;
                    // Only the first option flag matters for the plain figure report; the second
                    // and third, and the target name, are not passed.
                    Commands.PopulateFigureReport(Commands.IsFigurePrefixFirstOptionChecked(), this,
                        FilePath);
                }

            }
            catch (System.Exception ex)
            {
                // Any failure from either report path lands here and is shown with this form as
                // the dialog owner.
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(14018), this);
            }
        }

        /// <summary>
        /// Handles click event to import a description key set.
        /// </summary>
        private void HandleImportDescriptionKeyClick(object sender, System.EventArgs e)
        {
            try
            {
                // The command is written before Close so that it is already in place when the
                // closing events run and after the form is gone.
                Common.CurrentUserCommand = UserCommand.ImportDescriptionKeySet;
                // Closing raises FormClosed, which runs ReleaseLicenseManagerOnClosed below.
                this.Close();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(14064), this);
            }
        }

        /// <summary>
        /// Event handler for CellClick event to clear selection.
        /// </summary>
        private void ClearSelectionOnCellClick
            (object sender, Infragistics.Win.UltraWinGrid.ClickCellEventArgs e)
        {
            try
            {
                // This handler clears every grid listed here except ModifiedGrid, whose selection
                // is kept.
                UnchangedGrid.Selected.Rows.Clear();
                ModifiedGrid.Selected.Rows.Clear();
                DeletedGrid.Selected.Rows.Clear();
                NewGrid.Selected.Rows.Clear();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Event handler for CellClick event to clear selection.
        /// </summary>
        private void ClearSelectionExcludingPrefixGrid
            (object sender, Infragistics.Win.UltraWinGrid.ClickCellEventArgs e)
        {
            try
            {
                // This handler clears every grid listed here except ModifiedGrid, whose selection
                // is kept; any exception from the clearing is discarded by the empty catch.
                UnchangedGrid.Selected.Rows.Clear();
                MainGrid.Selected.Rows.Clear();
                DeletedGrid.Selected.Rows.Clear();
                NewGrid.Selected.Rows.Clear();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Event handler for CellClick event to clear selection.
        /// </summary>
        private void ClearSelectionExcludingCharacterGrid
            (object sender, Infragistics.Win.UltraWinGrid.ClickCellEventArgs e)
        {
            try
            {
                // This handler clears every grid listed here except DeletedGrid, whose selection
                // is kept.
                UnchangedGrid.Selected.Rows.Clear();
                ModifiedGrid.Selected.Rows.Clear();
                MainGrid.Selected.Rows.Clear();
                NewGrid.Selected.Rows.Clear();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Event handler for CellClick event to clear selection.
        /// </summary>
        private void ClearSelectionExcludingDatabaseGrid
            (object sender, Infragistics.Win.UltraWinGrid.ClickCellEventArgs e)
        {
            try
            {
                // This handler clears every grid listed here except UnchangedGrid, whose selection
                // is kept.
                MainGrid.Selected.Rows.Clear();
                ModifiedGrid.Selected.Rows.Clear();
                DeletedGrid.Selected.Rows.Clear();
                NewGrid.Selected.Rows.Clear();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Event handler for AfterSelectChange event.
        /// </summary>
        private void HandleAfterSelectChange
            (object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {

        }

        /// <summary>
        /// Handles click event to refresh the report grids.
        /// </summary>
        private void HandleRefreshClick(object sender, System.EventArgs e)
        {
            try
            {
                // Refreshing only re-expands groups through ExpandNonEmptyGroups; it does not
                // rebuild any report data.
                ExpandNonEmptyGroups();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(14076), this);
            }
        }

        /// <summary>
        /// Event handler for CellClick event to clear selection.
        /// </summary>
        private void ClearSelectionExcludingDetailGrid(object sender, Infragistics.Win.UltraWinGrid.ClickCellEventArgs e)
        {
            try
            {
                // This handler clears every grid listed here except NewGrid, whose selection is
                // kept.
                MainGrid.Selected.Rows.Clear();
                ModifiedGrid.Selected.Rows.Clear();
                DeletedGrid.Selected.Rows.Clear();
                UnchangedGrid.Selected.Rows.Clear();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Handles click event to open the help documentation.
        /// </summary>
        private void HandleOpenHelpClick(object sender, System.EventArgs e)
        {
            try
            {
                OpenHelpDocumentation();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(14122), this);
            }
        }

        /// <summary>
        /// Opens the help documentation for this tool.
        /// </summary>
        private void OpenHelpDocumentation()
        {
            try
            {
                // The help data points at the folder holding the running assembly and identifies
                // the tool by Common.ProductGuid.
                var helpDocumentationData = new OpenHelpDocumentationData()
                {
                    ProductDataFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                    CurrentToolId = Common.ProductGuid,
                };
                // Failures here are caught and reported inside this method with their own message
                // id, so the calling click handlers show their own message only when something
                // escapes this catch.
                HelpDocumentationUtils.OpenHelpDocumentation(helpDocumentationData);
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(4772), this);
            }
        }

        /// <summary>
        /// Displays the "About" dialog.
        /// </summary>
        private void ShowAboutDialog()
        {
            // The deployment data is fetched twice, once for each URL; both URLs are passed to the
            // About form below.
            string buyNowUrl = Common.GetProductDeploymentData().GetBuyNowUrl();
            string latestInstallerUrl = Common.GetProductDeploymentData().GetLatestInstallerDownloadUrl();
            // Both the executing assembly and the folder it was loaded from are passed, so the
            // About form can read assembly details and find files next to it.
            var aboutFormData = new AboutFormData(
                Common.GetProductFolderName(),
                Common.GetProductDescription(),
                Common.GetProductVersionString(),
                Common.GetProductBuild(),
                Common.GetProductLocale(),
                Assembly.GetExecutingAssembly(),
                latestInstallerUrl,
                buyNowUrl,
                StringResources.StringLookup.GetText(4850),
                StringResources.StringLookup.GetText(4930),
                Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
            var aboutForm = new AboutForm(aboutFormData);
            // Shown modally with this form as owner; this method has no try/catch, so its
            // exceptions reach the calling click handler.
            aboutForm.ShowDialog(this);
        }

        /// <summary>
        /// Displays the options dialog.
        /// </summary>
        private void ShowOptionsDialog()
        {
            try
            {
                // The options dialog is modal; control returns here only after the user closes it.
                OptionsForm optionsForm = new OptionsForm(true);
                optionsForm.ShowDialog(this);
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(5012), this);
            }
        }

        /// <summary>
        /// Sends a software support request.
        /// </summary>
        private void ShowTechnicalSupport()
        {
            // The two support methods differ only in the TELBEZOSupportType they send: Software
            // here, Customer below.
            Common.SendSupportRequest(TELBEZOSupportType.Software, this);
        }

        /// <summary>
        /// Sends a customer support request.
        /// </summary>
        private void ShowGeneralSupport()
        {
            // The customer request is sent with this form as owner, like the software one.
            Common.SendSupportRequest(TELBEZOSupportType.Customer, this);
        }

        /// <summary>
        /// Displays the "Product Videos" web page.
        /// </summary>
        private void ShowVideoTutorials()
        {
            // The videos URL is built from the product folder name and opened as a process target.
            string url = AboutForm.GetVideosURL(Common.GetProductFolderName());
            ProcessStartInfo info = new ProcessStartInfo(url);
            // Shell execute is tried first so that the URL opens in the system's default handler
            // for it.
            info.UseShellExecute = true;
            try
            {
                Process.Start(info);
            }
            catch
            {
                // If shell execute throws, the start is retried once without it; a second failure
                // propagates to HandleVideosClick, which reports it.
                info.UseShellExecute = false;
                Process.Start(info);
            }
        }

        /// <summary>
        /// Handles closing the form.
        /// </summary>
        private void ReleaseLicenseManagerOnClosed(object sender, FormClosedEventArgs e)
        {
            // The analytics session is ended on every close, whatever UserCommand was set before
            // closing.
            Common.EndAnalyticsSession();
            // The null check and the reset to null below keep the license from being disposed
            // twice if this handler runs again.
            if (null != license)
            {
                license.Dispose();
                // After this, license is null for the rest of the form's life.
                license = null;
            }
        }

        /// <summary>
        /// Handles click event to show the "About" dialog.
        /// </summary>
        private void HandleAboutClick(object sender, System.EventArgs e)
        {
            try
            {
                // The button and menu About handlers do the same work and show the same message id
                // on failure.
                ShowAboutDialog();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(5158), this);
            }
        }

        /// <summary>
        /// Handles menu click event to show the "About" dialog.
        /// </summary>
        private void HandleAboutMenuClick(object sender, System.EventArgs e)
        {
            try
            {
                ShowAboutDialog();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(5158), this);
            }
        }

        /// <summary>
        /// Handles click event to exit.
        /// </summary>
        private void HandleExitClick(object sender, System.EventArgs e)
        {
            try
            {
                // As with import, the exit command is stored before Close so that it is set when
                // the closing events run.
                Common.CurrentUserCommand = UserCommand.ExitDescriptionKeySet;
                this.Close();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(5246), this);
            }
        }

        /// <summary>
        /// Handles click event to open the help documentation.
        /// </summary>
        private void HandleHelpClick(object sender, System.EventArgs e)
        {
            try
            {
                OpenHelpDocumentation();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(5298), this);
            }
        }

        /// <summary>
        /// Handles menu click event to open the help documentation.
        /// </summary>
        private void HandleHelpMenuClick(object sender, System.EventArgs e)
        {
            try
            {
                OpenHelpDocumentation();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(5298), this);
            }
        }

        /// <summary>
        /// Handles click event to show the options dialog.
        /// </summary>
        private void HandleOptionsClick(object sender, System.EventArgs e)
        {
            try
            {
                ShowOptionsDialog();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(5368), this);
            }
        }

        /// <summary>
        /// Handles menu click event to show the options dialog.
        /// </summary>
        private void HandleOptionsMenuClick(object sender, System.EventArgs e)
        {
            try
            {
                ShowOptionsDialog();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(5368), this);
            }
        }

        /// <summary>
        /// Handles click event to change licensing.
        /// </summary>
        private void HandleChangeLicensingClick(object sender, System.EventArgs e)
        {
            try
            {
                // Changing licensing acts on the license field, which
                // ReleaseLicenseManagerOnClosed sets to null once the form has closed.
                license.ChangeLicensing();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(5456), this);
            }
        }

        /// <summary>
        /// Checks whether the current license is valid.
        /// </summary>
		private void HandleLicenseCheck(object sender, System.EventArgs e)
		{
			// This handler has no try/catch, so an exception from the check reaches the caller of
			// the event.
			Common.IsLicenseValid(license);
		}

        /// <summary>
        /// Handles click event to submit a software support request.
        /// </summary>
        private void HandleTechnicalSupportClick(object sender, System.EventArgs e)
        {
            try
            {
                ShowTechnicalSupport();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(5542), this);
            }
        }

        /// <summary>
        /// Handles click event to submit a customer support request.
        /// </summary>
        private void HandleGeneralSupportClick(object sender, System.EventArgs e)
        {
            try
            {
                ShowGeneralSupport();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(5586), this);
            }
        }

        /// <summary>
        /// Handles click event to show the video tutorials.
        /// </summary>
        private void HandleVideosClick(object sender, System.EventArgs e)
        {
            try
            {
                ShowVideoTutorials();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetText(5620), this);
            }
        }
        #endregion

        #region DISPOSE
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Designer-created components are disposed only on an explicit Dispose, not when
			// called from a finalizer.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// The base class disposal always runs, whether or not components existed.
			base.Dispose( disposing );
		}
        #endregion
    }
}
