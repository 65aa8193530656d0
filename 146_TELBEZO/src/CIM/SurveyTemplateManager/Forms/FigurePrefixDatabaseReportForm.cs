/*
 * Shows a report of a figure prefix database's description keys in five collapsible grids: the
 * main key table plus unchanged, deleted, modified and inserted keys. The user can then confirm,
 * import, save or leave. A caller constructs the form, which loads a license manager, and then
 * calls updateForm to bind the tables, set the count captions and expand the groups that have
 * rows; the Load event expands any group whose grid holds rows a second time. The buttons report
 * the user's choice through the shared Common.menuCommandOutcome, while Insert and Save pass the
 * bound tables or the file path on to FigurePrefixDatabaseFunctions and Commands. Toolbar and menu
 * handlers open help, videos, options, about, feature-request and bug-report pages, and each one
 * sends its errors to Common.showErrorMessageBox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using SpreadsheetGear;

using telbezo.cim.app.licensing.csharp;

using TELBEZO.CIM.SurveyTemplateManager.Classes;
using TELBEZO.RET.AppLicensing;
using TELBEZO.RET.AppLicensing.WinForm;

using TELBEZO.Util.CommonDialogs;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using AppLicenseUtilLib;
using TELBEZO.Analytics;

namespace TELBEZO.CIM.SurveyTemplateManager.Forms
{
    public partial class FigurePrefixDatabaseReportForm : Form
    {
        /// <summary>
        /// Filled in by the constructor through a ref call. ChangeLicensing and
        /// OpenContributedApplications use it, and it is disposed and set back to null when the
        /// form closes.
        /// </summary>
        private TELBEZO.RET.AppLicensing.LicenseManager licenseManager = null;

        /// <summary>
        /// Used in the Insert summary caption and passed to writeUpdatedDescriptionKeyTable as the
        /// database being written.
        /// </summary>
        internal string figurePrefixDatabaseName;
        /// <summary>
        /// Target path for both save branches in CancelButton_Click.
        /// </summary>
        internal string filePath;
        /// <summary>
        /// updateForm sets this to the main descriptionKeyTable, not to the newDescriptionKeys
        /// argument.
        /// </summary>
        internal DataTable newDescriptionKeysDataTable;
        /// <summary>
        /// Stored by updateForm and passed unchanged to writeUpdatedDescriptionKeyTable when the
        /// user confirms changes in InsertButton_Click.
        /// </summary>
        internal bool insertion;
        /// <summary>
        /// The grids stay empty until updateForm is called; the table arguments here are not bound
        /// by the constructor.
        /// </summary>
        public FigurePrefixDatabaseReportForm(string figurePrefixDatabaseName, string filePath, DataTable newDescriptionKeys = null, DataTable modifiedDescriptionKeys = null, DataTable deletedDescriptionKeys = null, DataTable unchangedDescriptionKeys = null)
        {
            InitializeComponent();
            this.figurePrefixDatabaseName = figurePrefixDatabaseName;
            this.filePath = filePath;

            // The licensing menu item is hidden when Common's no-remind option is set and shown
            // otherwise, so its visibility is decided once, at construction.
            if (Common.checkNoRemindOption() == true)
            {
                UpdateApplicationLicensingToolStripMenuItem.Visible = false;
            }
            else
            {
                UpdateApplicationLicensingToolStripMenuItem.Visible = true;
            }

            //Get License Manager
            bool licenseManagerLoadSucceeded = false;
            // licenseManager and the success flag are both set through ref. A failed load throws
            // here, so a constructed form always started with a loaded license manager.
            Common.Instance_CIMSurveyTemplateManager(ref licenseManager, ref licenseManagerLoadSucceeded);
            if (!licenseManagerLoadSucceeded)
                throw new Exception("Why is License Manager not initialized?");

            Common.ApplyCommonUIFeatures();
        }

        internal void updateForm(bool insertion, DataTable descriptionKeyTable, DataTable newDescriptionKeys = null, DataTable unchangedDescriptionKeys = null, DataTable modifiedDescriptionKeys = null, DataTable deletedDescriptionKeys = null)
        {
	        // Stored before any binding so that a later Insert writes with the mode of the most
	        // recent update.
	        this.insertion = insertion;
            // The caption format receives the main table's row count. descriptionKeyTable must not
            // be null, since Rows is read here without a check.
            string descriptionKeyCaption = string.Format(CIMModelStrings.combine_FigurePrefixDatabaseReport_DescriptionKeysGroupBoxCaption, descriptionKeyTable.Rows.Count);
            this.DescriptionKeysGroupBox.Text = descriptionKeyCaption;

            this.DescriptionKeysGrid.DataSource = descriptionKeyTable;
            // Red-flags invalid cells in the main grid. An empty table simply skips the row loop,
            // so this is safe to run before the row-count check.
            this.applyDescriptionsGridProxyForExternalDescriptionKeys(this.DescriptionKeysGrid);

            // applyHeaders reads Rows[0], so headers are applied only when at least one row
            // exists; an empty table leaves the group collapsed with default headers.
            if(descriptionKeyTable.Rows.Count > 0)
            {
                this.applyHeaders(this.DescriptionKeysGrid);

                this.DescriptionKeysGroupBox.Expanded = true;
            }
            else this.DescriptionKeysGroupBox.Expanded = false;

            // Stays 0 when no unchanged table is passed, so the caption then reads a count of
            // zero.
            int totalUnchangedDescriptionKeys = 0;
            if(unchangedDescriptionKeys != null)
            {
                this.PartialDescriptionKeysGrid.DataSource = unchangedDescriptionKeys;
                // Only this grid and the main grid get the red highlighting; the modified, deleted
                // and inserted grids are bound without it.
                this.applyDescriptionsGridProxyForExternalDescriptionKeys(this.PartialDescriptionKeysGrid);

                if(unchangedDescriptionKeys.Rows.Count > 0)
                {
                    this.applyHeaders(this.PartialDescriptionKeysGrid);

                    this.PartialDescriptionKeysGroupBox.Expanded = true;
                }
                else this.PartialDescriptionKeysGroupBox.Expanded = false;

                totalUnchangedDescriptionKeys = unchangedDescriptionKeys.Rows.Count;
            }
            else this.PartialDescriptionKeysGroupBox.Expanded = false;

            string unchangedDescriptionKeyCaption = string.Format(CIMModelStrings.combine_FigurePrefixDatabaseReport_UnchangedDescriptionKeysGroupBoxCaption, totalUnchangedDescriptionKeys);
            this.PartialDescriptionKeysGroupBox.Text = unchangedDescriptionKeyCaption;


            // This counter is reused below for the deleted and inserted captions, and each branch
            // reassigns it before its own caption is formatted.
            int totalModifiedDescriptionKeys = 0;
            // When null is passed, the grid keeps whatever DataSource it already had and only the
            // group is collapsed and its caption set to 0.
            if(modifiedDescriptionKeys != null)
            {
                this.ModifiedDescriptionKeysGrid.DataSource = modifiedDescriptionKeys;

                if(modifiedDescriptionKeys.Rows.Count > 0)
                {
                    this.applyHeaders(this.ModifiedDescriptionKeysGrid);

                    this.ModifiedDescriptionKeysGroupBox.Expanded = true;
                }
                else this.ModifiedDescriptionKeysGroupBox.Expanded = false;

                totalModifiedDescriptionKeys = modifiedDescriptionKeys.Rows.Count;
            }
            else
            {
                this.ModifiedDescriptionKeysGroupBox.Expanded = false;
                totalModifiedDescriptionKeys = 0;
            }

            string modifiedDescriptionKeyCaption = string.Format(CIMModelStrings.combine_FigurePrefixDatabaseReport_ModifiedDescriptionKeysGroupBoxCaption, totalModifiedDescriptionKeys);
            this.ModifiedDescriptionKeysGroupBox.Text = modifiedDescriptionKeyCaption;

            if(deletedDescriptionKeys != null)
            {
                this.SimilarDifferentDescriptionKeysGrid.DataSource = deletedDescriptionKeys;
                if(deletedDescriptionKeys.Rows.Count > 0)
                {
                    this.applyHeaders(this.SimilarDifferentDescriptionKeysGrid);

                    this.DeletedDescriptionKeysGroupBox.Expanded = true;
                }
                else this.DeletedDescriptionKeysGroupBox.Expanded = false;

                // Reassigned to the deleted table's row count, or to 0 in the else branch, before
                // it feeds the deleted caption.
                totalModifiedDescriptionKeys = deletedDescriptionKeys.Rows.Count;
            }
            else
            {
                this.DeletedDescriptionKeysGroupBox.Expanded = false;
                totalModifiedDescriptionKeys = 0;
            }

            // The deleted keys are shown in SimilarDifferentDescriptionKeysGrid inside the Deleted
            // group box.
            string deletedDescriptionKeyCaption = string.Format(CIMModelStrings.combine_FigurePrefixDatabaseReport_DeletedDescriptionKeysGroupBoxCaption, totalModifiedDescriptionKeys);
            this.DeletedDescriptionKeysGroupBox.Text = deletedDescriptionKeyCaption;

            // Unlike the other groups, the inserted grid is bound only when it has rows; otherwise
            // its DataSource is cleared, so updatePanelForExpandOnStartUp then sees zero rows for
            // it.
            if(newDescriptionKeys != null && newDescriptionKeys.Rows.Count > 0)
            {
                this.NewDescriptionKeysGrid.DataSource = newDescriptionKeys;
                this.applyHeaders(this.NewDescriptionKeysGrid);
                // For example, three inserted rows give a caption formatted with 3; null or an
                // empty table gives 0.
                totalModifiedDescriptionKeys = newDescriptionKeys.Rows.Count;
                this.NewGroupBox.Expanded = true;
            }
            else
            {
                this.NewGroupBox.Expanded = false;
                this.NewDescriptionKeysGrid.DataSource = null;
                totalModifiedDescriptionKeys = 0;
            }

            string newDescriptionKeyCaption = string.Format(CIMModelStrings.combine_FigurePrefixDatabaseReport_InsertedDescriptionKeysGroupBoxCaption, totalModifiedDescriptionKeys);
            this.NewGroupBox.Text = newDescriptionKeyCaption;

            // Keeps a reference to the same table the main grid is bound to.
            this.newDescriptionKeysDataTable = descriptionKeyTable;

            //Not editable
            this.DescriptionKeysGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.PartialDescriptionKeysGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.ModifiedDescriptionKeysGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.SimilarDifferentDescriptionKeysGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
        }

        /// <summary>
        /// Only ever sets Expanded to true, never to false, so groups whose grids have no rows keep
        /// their current state. It reads the grids' bound rows rather than the tables, which makes
        /// it reflect whatever updateForm last bound.
        /// </summary>
        internal void updatePanelForExpandOnStartUp()
        {
            if(this.DescriptionKeysGrid.Rows.Count > 0)
                this.DescriptionKeysGroupBox.Expanded = true;

            if(this.SimilarDifferentDescriptionKeysGrid.Rows.Count > 0)
                this.DeletedDescriptionKeysGroupBox.Expanded = true;

            if(this.PartialDescriptionKeysGrid.Rows.Count > 0)
                this.PartialDescriptionKeysGroupBox.Expanded = true;

            if(this.ModifiedDescriptionKeysGrid.Rows.Count > 0)
                this.ModifiedDescriptionKeysGroupBox.Expanded = true;

            if(this.NewDescriptionKeysGrid.Rows.Count > 0)
                this.NewGroupBox.Expanded = true;
        }

        /// <summary>
        /// Relabels every column from Common._headerTexts, indexed by each column's visible
        /// position. For example, a column at visible position 2 takes _headerTexts[2]. The grid
        /// must have at least one row, and _headerTexts must cover every visible position.
        /// </summary>
        private void applyHeaders(Infragistics.Win.UltraWinGrid.UltraGrid grid)
        {
            // The columns are reached through the first row's cells, so each column is visited
            // once.
            foreach(UltraGridCell cell in grid.Rows[0].Cells)
            {
                cell.Column.Header.Caption = Common._headerTexts[cell.Column.Header.VisiblePosition];
            }
        }

        /// <summary>
        /// Records the exit outcome in the shared field before closing, so the value is already set
        /// by the time the form has closed.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            try
            {
	            Common.menuCommandOutcome = UserCommand.ExitDescriptionKeySet;
	            
	            this.Close();
            }
            catch(Exception ex)
            {
                Common.showErrorMessageBox(ex, "An error was encountered in attempting to " + CIMModelStrings.maintenance_UpdateSurveyTemplateMenuText + ".", this);
            }
        }

        private void InsertButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The caption names the database, and the four counts come from the grids' current
                // rows: main, unchanged, modified and deleted. The inserted grid is not counted.
                string captionText = string.Format(CIMModelStrings.combine_Survey_CombineSummaryUserControlDescriptionKeysCaptionText, this.figurePrefixDatabaseName);
                DescriptionKeySetSummaryForm userInteractionSummaryForm = new DescriptionKeySetSummaryForm(captionText, this.DescriptionKeysGrid.Rows.Count, this.PartialDescriptionKeysGrid.Rows.Count, this.ModifiedDescriptionKeysGrid.Rows.Count, this.SimilarDifferentDescriptionKeysGrid.Rows.Count);
                userInteractionSummaryForm.Text = CIMModelStrings.maintenance_FigurePrefix_UserInteractionSummaryFormCaption;
                // The dialog's result is not used. The decision is read back from
                // Common.menuCommandOutcome instead, so it counts only if the summary form sets
                // that field.
                userInteractionSummaryForm.ShowDialog();
                
                //if changes were approved, then re-save things off.
                if(Common.menuCommandOutcome == UserCommand.ConfirmDescriptionKeySetChanges)
                {
	                // Writes the four bound tables, cast back from the grids' DataSource. A grid
	                // never bound by updateForm yields null here. The form closes only after the
	                // write returns without throwing.
	                CIM.SurveyTemplateManager.Classes.FigurePrefixDatabaseFunctions.writeUpdatedDescriptionKeyTable(this.figurePrefixDatabaseName, this.insertion, this.DescriptionKeysGrid.DataSource as DataTable, this.PartialDescriptionKeysGrid.DataSource as DataTable, 
					this.ModifiedDescriptionKeysGrid.DataSource as DataTable, this.SimilarDifferentDescriptionKeysGrid.DataSource as DataTable);
				
					Close();
				}
			}
			catch(Exception ex)
			{
				// A failure in the dialog or the write lands here, and the form stays open.
				Common.showErrorMessageBox(ex, "An error was encountered in attempting to " + 
															  CIMModelStrings.maintenance_UpdateSurveyTemplateMenuText + ".", this);
			}
        }

        /// <summary>
        /// Marks individual cells red when their text falls outside the allowed set. Cells 1 and 2
        /// must be "x" or "xy"; cell 3 must be a right-of-way style value; cell 4 must be a
        /// stay-with-survey value; cell 5 must be a language value. Every row therefore needs at
        /// least six cells, since indexes 1 to 5 are read directly.
        /// </summary>
        internal void applyDescriptionsGridProxyForExternalDescriptionKeys(UltraGrid grid)
        {
			List<string> stayWithSurveyColumns = DrawingDetails.GetStayWithSurveyColumns();
	        List<string> languageColumns = DrawingDetails.GetLanguageColumns();
			List<string> rightOfWayStyleSubRowValues = DrawingDetails.GetRightOfWayStyleSubRowValues();
			
			foreach(UltraGridRow row in grid.Rows)
			{
				// The comparison ignores case, so "XY" passes while "y" or an empty cell turns
				// red.
				if(!row.Cells[1].Text.Equals("x", StringComparison.CurrentCultureIgnoreCase) &&
                   !row.Cells[1].Text.Equals("xy", StringComparison.CurrentCultureIgnoreCase))
				    row.Cells[1].Appearance.ForeColor = Color.Red;
				    
				if (!row.Cells[2].Text.Equals("x", StringComparison.CurrentCultureIgnoreCase) &&
                    !row.Cells[2].Text.Equals("xy", StringComparison.CurrentCultureIgnoreCase))
					row.Cells[2].Appearance.ForeColor = Color.Red;
                
				// The list lookups ignore case but are otherwise exact, so a value with extra
				// spaces is flagged.
				if (!rightOfWayStyleSubRowValues.Contains(row.Cells[3].Text, StringComparer.OrdinalIgnoreCase))
					row.Cells[3].Appearance.ForeColor = Color.Red;
                
				if (!stayWithSurveyColumns.Contains(row.Cells[4].Text, StringComparer.OrdinalIgnoreCase))
					row.Cells[4].Appearance.ForeColor = Color.Red;
                
				if (!languageColumns.Contains(row.Cells[5].Text, StringComparer.OrdinalIgnoreCase))
					row.Cells[5].Appearance.ForeColor = Color.Red;
			}
        }

        /// <summary>
        /// This handler is wired to the Save button's Click. It branches on the shared outcome: a
        /// modify outcome updates drawing objects from Commands' description-key table and saves to
        /// filePath. Any other outcome unbinds the main grid and then saves the figure prefix
        /// database to Excel at filePath.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            try
            {
	            if (Common.menuCommandOutcome == UserCommand.ModifyDescriptionKeySet)
	            {
		            Commands.updateDrawingObjectsAndSave(Commands.getCurrentDrawing(), Commands.getActiveWorksheet(), Commands.getApplicationDatabaseManager(), this, 
		                                                 Commands.getDescriptionKeysDataTable(), filePath);
	            }
                else
                {
	                // The main grid is unbound before the Excel save, so after this branch its
	                // group shows no rows.
	                this.DescriptionKeysGrid.DataSource = null;
	                Commands.saveFigurePrefixDatabaseToExcel(Commands.getCurrentDrawing(), this, filePath);
                }
            }
            catch(Exception ex)
            {
                // Errors from either save branch are shown here and the form stays open, because
                // neither branch closes it.
                Common.showErrorMessageBox(ex, "An error was encountered in attempting to " + CIMModelStrings.combine_Survey_ImportDescriptionKeysFormMainToolTipText, this);
            }
        }

        private void ImportButton_Click(object sender, EventArgs e)
        {
            try
            {
	            // Sets the import outcome in the shared field and then closes, so the import
	            // choice is in place by the time the form has closed.
	            Common.menuCommandOutcome = UserCommand.ImportDescriptionKeySet;
	            
	            this.Close();
            }
            catch(Exception ex)
            {
                Common.showErrorMessageBox(ex, CIMModelStrings.combine_FigurePrefixDatabaseReport_DescriptionKeySetInsertionButtonCaption, this);
            }
        }


        private void DescriptionKeysGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
        }

        /// <summary>
        /// Each ClickCell handler clears the row selection in the other four grids, so at most one
        /// grid shows a selected row. Errors while clearing are ignored.
        /// </summary>
        private void DescriptionKeysGrid_ClickCell(object sender, ClickCellEventArgs e)
        {
            try
            {
                this.SimilarDifferentDescriptionKeysGrid.Selected.Rows.Clear();
                this.PartialDescriptionKeysGrid.Selected.Rows.Clear();
                this.ModifiedDescriptionKeysGrid.Selected.Rows.Clear();
                this.NewDescriptionKeysGrid.Selected.Rows.Clear();
            }
            catch(Exception)
            {
            }
        }

        private void PartialDescriptionKeyGrid_ClickCell(object sender, ClickCellEventArgs e)
        {
            try
            {
                this.SimilarDifferentDescriptionKeysGrid.Selected.Rows.Clear();
                this.DescriptionKeysGrid.Selected.Rows.Clear();
                this.ModifiedDescriptionKeysGrid.Selected.Rows.Clear();
                this.NewDescriptionKeysGrid.Selected.Rows.Clear();
            }
            catch(Exception)
            {
            }
        }

        private void ModifiedDescriptionKeysGrid_ClickCell(object sender, ClickCellEventArgs e)
        {
            try
            {
                this.SimilarDifferentDescriptionKeysGrid.Selected.Rows.Clear();
                this.PartialDescriptionKeysGrid.Selected.Rows.Clear();
                this.DescriptionKeysGrid.Selected.Rows.Clear();
                this.NewDescriptionKeysGrid.Selected.Rows.Clear();
            }
            catch(Exception)
            {
            }
        }

        private void NewDescriptionKeysGrid_clickCell(object sender, ClickCellEventArgs e)
        {
            try
            {
                this.DescriptionKeysGrid.Selected.Rows.Clear();
                this.PartialDescriptionKeysGrid.Selected.Rows.Clear();
                this.ModifiedDescriptionKeysGrid.Selected.Rows.Clear();
                this.SimilarDifferentDescriptionKeysGrid.Selected.Rows.Clear();

            }
            catch(Exception)
            {
            }
        }

        private void SimilarDiffentDescriptionKeysGrid_ClickCell(object sender, ClickCellEventArgs e)
        {
            try
            {
                this.DescriptionKeysGrid.Selected.Rows.Clear();
                this.PartialDescriptionKeysGrid.Selected.Rows.Clear();
                this.ModifiedDescriptionKeysGrid.Selected.Rows.Clear();
                this.NewDescriptionKeysGrid.Selected.Rows.Clear();
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Runs after updateForm has bound the grids, provided the caller calls it before showing
        /// the form. Any expansion error is reported rather than stopping the load.
        /// </summary>
        private void FigurePrefixDatabaseReportForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.updatePanelForExpandOnStartUp();
            }
            catch(Exception ex)
            {
                Common.showErrorMessageBox(ex, "An error encountered in attempting to " + CIMModelStrings.maintenance_UpdateSurveyTemplateMenuText + ".", this);
            }
        }

        /// <summary>
        /// Opens the user guide like the Help handlers do, with its own error caption.
        /// </summary>
        private void OnCommandClick(object sender, EventArgs e)
        {
            try
            {
                this.openShowUserGuide();
            }
            catch(Exception ex)
            {
                Common.showErrorMessageBox(ex, "An error encountered in attempting to open help for this form.", this);
            }
        }

        /// <summary>
        /// Shows the guide from Common's path, with this form as owner.
        /// </summary>
        private void openShowUserGuide()
        {
	        // use default location for user guide
            UserGuideFunctions.ShowUserGuide(Common.getUserGuideFilePath(), this);
        }

	    /// <summary>
	    /// Collects installation, version, license, trial and URL details from Common and the
	    /// licensing object into AboutFormData. It then shows the about box modally over this form.
	    /// Errors propagate to the calling handler.
	    /// </summary>
	    private void showAboutForm()
	    {
            string PSS = string.Empty;
            // Both URLs come from the same Common.getCIMLicensing() source; the installer download
            // URL fills the PSS slot and the buy-now URL follows it in the constructor call.
            string bp = Common.getCIMLicensing().GetBuyNowUrl();
            PSS = Common.getCIMLicensing().GetLatestInstallerDownloadUrl();
            
            AboutFormData afd = new AboutFormData(  Common.GetInstallationID(),
                                                    Common.GetAssemblyInformationalVersion(),
                                                    Common.GetLicenseIDsListForDisplay(),
                                                    Common.GetAssemblyVersionMajorMinorBuildRevision(),
                                                    Common.GetTrialLicenseExpirationMessageWithHyperlink(),
                                                    Common.getUserGuideFilePath(),
                                                    System.Reflection.Assembly.GetExecutingAssembly(),
                                                    PSS,
                                                    bp,
                                                    Common.RequestNewFeatureURL,
                                                    Common.ReportBugURL
                                                    );
            afd.ProductFamily = ProductFamily.DataCollector;
                       
            AboutForm a = new AboutForm(afd);
            a.ShowDialog(this);
	    }

	    /// <summary>
	    /// Opens the options dialog modally and catches its own errors, so the handlers that wrap
	    /// it will rarely see an exception from it.
	    /// </summary>
	    private void showOptionsForm()
        {
		    try
		    {
			    OptionsForm of = new OptionsForm(true);
			    of.ShowDialog(this);
		    }
		    catch(Exception ex)
		    {
			    Common.showErrorMessageBox(ex, "An error encountered in attempting to " + Common.CIMOPTIONS_FORM_CAPTION + ".", this); 
		    }
	    }

	    /// <summary>
	    /// The feature-request URL is extended with the installation ID and the executing assembly,
	    /// then handed to Process.Start to open.
	    /// </summary>
	    private void requestNewFeature()
	    {
            string url = Common.RequestNewFeatureURL;
            url = AboutForm.UpdateRequestFeatureURL(url, Common.GetInstallationID(), System.Reflection.Assembly.GetExecutingAssembly());
            Process.Start(url);
	    }

	    /// <summary>
	    /// Like the feature request, except that the license IDs are also added to the bug-report
	    /// URL.
	    /// </summary>
	    private void reportBug()
	    {
            string url = Common.ReportBugURL;
            url = AboutForm.UpdateReportBugURL(url, Common.GetInstallationID(), Common.GetLicenseIDsListForDisplay(), System.Reflection.Assembly.GetExecutingAssembly());
            Process.Start(url);
	    }

	    private void showVideos()
	    {
            // The videos URL is built from the installation ID alone.
            string url = AboutForm.GetVideosURL(Common.GetInstallationID());
            Process.Start(url);
	    }

        /// <summary>
        /// Reports the analytics end time and then releases the license manager. Setting the field
        /// to null after disposal means a second closure skips the Dispose call.
        /// </summary>
        private void FigurePrefixDatabaseReportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
	        Common.reportAnalyticsEndTime();
            if (licenseManager != null)
            {
               licenseManager.Dispose();
               licenseManager = null;
            }
        }

        private void AboutToolStripButton_Click(object sender, EventArgs e)
        {
		    try
		    {
                showAboutForm();
		    }
		    catch(Exception ex)
		    {
                Common.showErrorMessageBox(ex, "An error encountered in attempting to " + Common.ABOUT_FORM_CAPTION + ".", this); 
		    }
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
		    try
		    {
                showAboutForm();
		    }
		    catch(Exception ex)
		    {
                Common.showErrorMessageBox(ex, "An error encountered in attempting to " + Common.ABOUT_FORM_CAPTION + ".", this); 
		    }
        }

        /// <summary>
        /// Uses the same exit outcome as the Cancel-captioned button, so both paths close the form
        /// the same way.
        /// </summary>
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
		    try
		    {
			    Common.menuCommandOutcome = UserCommand.ExitDescriptionKeySet;
			    this.Close();
            }
            catch(Exception ex)
            {
                Common.showErrorMessageBox(ex, "An error encountered in attempting to exit.", this);
            }
        }

        private void ShowUserGuideToolStripButton_Click(object sender, EventArgs e)
        {
		    try
		    {
                openShowUserGuide();
		    }
		    catch(Exception ex)
		    {
                Common.showErrorMessageBox(ex, "An error encountered in attempting to open the User Guide.", this); 
		    }
        }

        private void HelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
		    try
		    {
                openShowUserGuide();
		    }
		    catch (Exception ex)
		    {
                Common.showErrorMessageBox(ex, "An error encountered in attempting to open the User Guide.", this); 
		    }
        }

	    private void OptionsButton_Click(object sender, EventArgs e)
        {
		    try
		    {
			    showOptionsForm();
		    }
		    catch(Exception ex)
		    {
			    Common.showErrorMessageBox(ex, "An error encountered in attempting to open the options.", this); 
		    }
	    }

	    private void OptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
		    try
		    {
			    showOptionsForm();
		    }
		    catch(Exception ex)
		    {
			    Common.showErrorMessageBox(ex, "An error encountered in attempting to open the options.", this); 
		    }
	    }

        /// <summary>
        /// Relies on the license manager loaded in the constructor. After the form has closed, the
        /// field is null and the call fails into the catch.
        /// </summary>
        private void UpdateApplicationLicensingToolStripButton_Click(object sender, EventArgs e)
        {
		    try
		    {
			    this.licenseManager.ChangeLicensing();
		    }
		    catch(Exception ex)
		    {
			    Common.showErrorMessageBox(ex, "An error was encountered in attempting to update application licensing.", this);
		    }
        }

        /// <summary>
        /// The returned flag leads to no further action, and any exception is not caught here.
        /// </summary>
        private void ContributedToolStripButton_Click(object sender, EventArgs e)
        {
		    if(!Common.OpenContributedApplications(this.licenseManager))
		    {
		    }
        }

        /// <summary>
        /// Exceptions from building or opening the URL are reported here, because requestNewFeature
        /// has no handling of its own.
        /// </summary>
        private void RequestNewFeatureToolStripButton_Click(object sender, EventArgs e)
        {
		    try
		    {
                requestNewFeature();
		    }
		    catch(Exception ex)
		    {
                Common.showErrorMessageBox(ex, "An error encountered in attempting to Request New Feature.", this); 
		    }
        }

	    /// <summary>
	    /// Exceptions from building or opening the bug-report URL are reported here, because
	    /// reportBug has no handling of its own.
	    /// </summary>
	    private void ReportBugToolStripButton_Click(object sender, EventArgs e)
        {
		    try
		    {
                reportBug();
		    }
		    catch(Exception ex)
		    {
                Common.showErrorMessageBox(ex, "An error encountered in attempting to Report Bug or Send Comment.", this); 
		    }
        }

        /// <summary>
        /// Both the Videos toolbar button and the Videos menu item are wired to this handler.
        /// </summary>
        private void VideosToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                showVideos();
            }
            catch (Exception ex)
            {
                Common.showErrorMessageBox(ex, Common.VIEW_VIDEOS_CAPTION, this);
            }
        }
    }
}
