/*
 * Shows a description key set's comparison results in five collapsible grid sections: added,
 * modified, unchanged, deleted and invalid keys. The constructor builds the controls and checks
 * the license, throwing if the check fails. The caller then calls ConfigureData to bind the
 * tables. ConfigureData colors unusable cells red, sets column captions and section titles with
 * row counts, and makes every grid read-only. The Load handler expands each section that holds
 * rows. The buttons report the user's choice by setting the shared Common.UserCommand before
 * closing. Modify asks for confirmation in a summary dialog and then applies the four change
 * tables through DescriptionKeySetFunctions. Excel writes a spreadsheet report, and the action
 * depends on the current Common.UserCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices.Filters;

using TELBEZO;
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using TELBEZO.CIM.SurveyTemplateManager.CommonCode;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Infragistics.Win.Misc;

#pragma warning disable CA1416

namespace TELBEZO.CIM.SurveyTemplateManager.Forms
{
    /// <summary>
    /// Validation Report form for Description Key Set Manager
    /// Displays comprehensive validation results including added, modified, and deleted description keys
    /// </summary>
    public class DescriptionKeySetReportForm : Form
    {
        #region Design Code
        /// <summary>
        /// Filled through the ref argument of Common.CheckLicenseExpiration in the constructor. It
        /// is used by the manage-license menu item, then disposed and set to null when the form
        /// closes.
        /// </summary>
        private TELBEZO.RET.AppLicensing.LicenseManager m_LicenseManager = null;

        /// <summary>
        /// Formatted into the summary dialog's text and passed to ConfirmModifyDescriptionKeySet as
        /// the set to change.
        /// </summary>
        internal string m_DescriptionKeySetName;
        /// <summary>
        /// Read by the Excel button, both for the column-count check and as the export target.
        /// </summary>
        internal string m_DescriptionKeySetFilePath;
        private IContainer components = null;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource1;
        /// <summary>
        /// Only set by ConfigureData, and passed unchanged to ConfirmModifyDescriptionKeySet when
        /// the user confirms.
        /// </summary>
        internal bool m_UpdatePreviousVersionDescriptionKeys = false;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expandableGroup1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        /// <summary>
        /// Shows the invalid keys passed to ConfigureData. It sits inside ultraExpandableGroupBox1,
        /// which InitializeComponent docks last, below the deleted keys section.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid UltraGrid1;
        private Infragistics.Win.UltraWinEditors.UltraControlContainerEditor UltraControlContainerEditor;
        private Infragistics.Win.Misc.UltraGridBagLayoutManager UltraGridBagLayoutManager1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expGroupBoxModifiedDescKeys;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private Infragistics.Win.UltraWinGrid.UltraGrid ModifiedDescKeysGrid;
        private Button btnOk;
        private Button btnModify;
        private Button btnCancel;
        private Button btnExcel;
        private UltraGroupBox OkButtonBox;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expGroupBoxDeletedDescKeys;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private Infragistics.Win.UltraWinGrid.UltraGrid DeletedDescKeysGrid;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        /// <summary>
        /// Bound to the table of new keys. It is internal so code outside the form can read its
        /// rows, and its row count feeds the summary dialog.
        /// </summary>
        internal Infragistics.Win.UltraWinGrid.UltraGrid AddedDescKeysGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid UnchangedDescKeysGrid;

        /// <summary>
        /// Keeps the added-keys table so btnExcel_Click can rebind the grid after detaching it for
        /// an export.
        /// </summary>
        internal System.Data.DataTable descriptionKeyAddedTable;
        public ToolStrip toolStrip1;
        private ToolStripDropDownButton toolStripHelp;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem reviewWhatsNewToolStripMenuItem;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private ToolStripMenuItem requestFeatureToolStripMenuItem;
        private ToolStripMenuItem reportBugToolStripMenuItem;
        private ToolStripMenuItem manageLicenseToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripButton toolStripHelpButton;
        private ToolStripButton toolStripVideosButton;
        private ToolStripButton toolStripUpdate;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expGroupBoxUnchangedDescKeys;
        #endregion

        /// <summary>
        /// Constructor for Description Key Set validation report
        /// </summary>
        /// <param name="descriptionKeySetName">Name of the description key set</param>
        /// <param name="filePath">File path of the description key set</param>
        /// <param name="newDescriptionKeys">New description keys</param>
        /// <param name="modifiedDescriptionKeys">Modified description keys</param>
        /// <param name="deletedDescriptionKeys">Deleted description keys</param>
        /// <param name="unchangedDescriptionKeys">Unchanged description keys</param>
        public DescriptionKeySetReportForm(
            string descriptionKeySetName,
            string filePath,
            DataTable newDescriptionKeys = null,
            DataTable modifiedDescriptionKeys = null,
            DataTable deletedDescriptionKeys = null,
            DataTable unchangedDescriptionKeys = null)
        {
            // Must run before the lines below, because they use manageLicenseToolStripMenuItem,
            // which does not exist until InitializeComponent creates it.
            InitializeComponent();
            
            m_DescriptionKeySetName = descriptionKeySetName;
            m_DescriptionKeySetFilePath = filePath;

            // With a developer license there is no licensing to manage, so hide the menu item.
            if (Common.IsDeveloperLicense())
            {
                manageLicenseToolStripMenuItem.Visible = false;
            }
            else
            {
                manageLicenseToolStripMenuItem.Visible = true;
            }

            // CheckLicenseExpiration reports through OK and may store a manager in
            // m_LicenseManager. If OK stays false, the constructor throws, so no form object
            // reaches the caller.
            bool OK = false;
            Common.CheckLicenseExpiration(ref m_LicenseManager, ref OK);
            if (!OK)
            {
                throw new Exception(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[4690]);
            }

            Common.ShowHiddenColumns();
        }

        
        /// <summary>
        /// Expand the groupboxes in the report screen whose grids hold rows
        /// </summary>
        internal void ShowAndHideGroupBoxes()
        {
            // Only expands and never collapses, so a section that is already open stays open when
            // its grid is empty. It only has an effect if the grids were bound before it runs; it
            // is called from the Load handler.
            if (this.AddedDescKeysGrid.Rows.Count > 0)
            {
                this.expandableGroup1.Expanded = true;
            }

            if (this.UnchangedDescKeysGrid.Rows.Count > 0)
            {
                this.expGroupBoxUnchangedDescKeys.Expanded = true;
            }

            if (this.ModifiedDescKeysGrid.Rows.Count > 0)
            {
                this.expGroupBoxModifiedDescKeys.Expanded = true;
            }

            if (this.DeletedDescKeysGrid.Rows.Count > 0)
            {
                this.expGroupBoxDeletedDescKeys.Expanded = true;
            }

            if (this.UltraGrid1.Rows.Count > 0)
            {
                this.ultraExpandableGroupBox1.Expanded = true;
            }
        }
        

        /// <summary>
        /// Configure the report data for all grids
        /// </summary>
        /// <param name="updatePreviousVersionDescriptionKeys">whether the previous version description keys are updated</param>
        /// <param name="data">New description keys</param>
        /// <param name="invalidDescriptionKeys">Invalid description keys</param>
        /// <param name="modifiedDescriptionKeys">Modified description keys</param>
        /// <param name="deletedDescriptionKeys">Deleted description keys</param>
        /// <param name="unchangedDescriptionKeys">Unchanged description keys</param>
        internal void ConfigureData(
            bool updatePreviousVersionDescriptionKeys,
            DataTable data,
            DataTable invalidDescriptionKeys = null,
            DataTable modifiedDescriptionKeys = null,
            DataTable deletedDescriptionKeys = null,
            DataTable unchangedDescriptionKeys = null)
        {
            // Kept for btnModify_Click, which reads it again after the user confirms.
            m_UpdatePreviousVersionDescriptionKeys = updatePreviousVersionDescriptionKeys;

            // data is used here without a null check, so the added-keys table must always be
            // supplied even when the optional tables are omitted.
            string capts = string.Format(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[13322],
                                       data.Rows.Count);

            this.expandableGroup1.Text = capts;

            // New Description Keys

            this.AddedDescKeysGrid.DataSource = data;
            // The validity coloring reads cells by position up to index 19, so any table bound to
            // a colored grid needs at least 20 columns.
            FillTheGridColorDependsOnValidityConditions(this.AddedDescKeysGrid);

            if (data.Rows.Count > 0)
            {
                // SetCaptionForTheCorrespondingColumns reads Rows[0]. Every call in this method is
                // therefore guarded by a row-count check, and an empty table skips it.
                SetCaptionForTheCorrespondingColumns(this.AddedDescKeysGrid);
                this.expandableGroup1.Expanded = true;
            }
            else
                this.expandableGroup1.Expanded = false;



            // Modified Description Keys

            int count = 0;

            // A null table leaves whatever the grid was bound to before, collapses the section and
            // reports 0. A non-null empty table leaves the Expanded state as it was.
            if (modifiedDescriptionKeys != null)
            {
                this.ModifiedDescKeysGrid.DataSource = modifiedDescriptionKeys;
                FillTheGridColorDependsOnValidityConditions(this.ModifiedDescKeysGrid);

                if (modifiedDescriptionKeys.Rows.Count > 0)
                {
                    SetCaptionForTheCorrespondingColumns(ModifiedDescKeysGrid);
                    this.expGroupBoxModifiedDescKeys.Expanded = true;
                }
                
                // count is shared by all sections below. Each section sets it again before
                // formatting its title, so no stale value carries over.
                count = modifiedDescriptionKeys.Rows.Count;
            }
            else
                this.expGroupBoxModifiedDescKeys.Expanded = false;

            // The section title is the format string with the row count inserted; for example, 3
            // modified rows give the title formatted with 3.
            string caption = string.Format(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[13354],
                           count);

            this.expGroupBoxModifiedDescKeys.Text = caption;


            // Deleted Description Keys

            if (deletedDescriptionKeys != null)
            {
                // Deleted keys are bound without the validity coloring that the added and modified
                // grids get.
                this.DeletedDescKeysGrid.DataSource = deletedDescriptionKeys;

                if (deletedDescriptionKeys.Rows.Count > 0)
                {
                    SetCaptionForTheCorrespondingColumns(DeletedDescKeysGrid);
                    this.expGroupBoxDeletedDescKeys.Expanded = true;
                }

                count = deletedDescriptionKeys.Rows.Count;

                // Unlike the modified section, an empty non-null table here collapses the group
                // explicitly.
                if (count == 0)
                    expGroupBoxDeletedDescKeys.Expanded = false;
            }
            else
            {
                this.expGroupBoxDeletedDescKeys.Expanded = false;
                count = 0;
            }

            caption = string.Format(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[13394],
                           count);

            this.expGroupBoxDeletedDescKeys.Text = caption;


            // Unchanged Description Keys

            if (unchangedDescriptionKeys != null)
            {
                // Unchanged keys are also shown without validity coloring.
                this.UnchangedDescKeysGrid.DataSource = unchangedDescriptionKeys;

                if (unchangedDescriptionKeys.Rows.Count > 0)
                {
                    SetCaptionForTheCorrespondingColumns(UnchangedDescKeysGrid);
                    this.expGroupBoxUnchangedDescKeys.Expanded = true;
                }

                count = unchangedDescriptionKeys.Rows.Count;
            }
            else
            {
                this.expGroupBoxUnchangedDescKeys.Expanded = false;
                count = 0;
            }

            caption = string.Format(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[13434],
                           count);

            this.expGroupBoxUnchangedDescKeys.Text = caption;



            // Invalid Description Keys

            if (invalidDescriptionKeys != null && invalidDescriptionKeys.Rows.Count > 0)
            {
                // Only the invalid section clears its grid: a null or empty table sets DataSource
                // to null, so a previous set of invalid rows does not linger.
                this.UltraGrid1.DataSource = invalidDescriptionKeys;
                SetCaptionForTheCorrespondingColumns(UltraGrid1);
                count = invalidDescriptionKeys.Rows.Count;
                this.ultraExpandableGroupBox1.Expanded = true;
            }
            else
            {
                this.ultraExpandableGroupBox1.Expanded = false;
                this.UltraGrid1.DataSource = null;
                count = 0;
            }

            caption = string.Format(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[13478],
                           count);

            this.ultraExpandableGroupBox1.Text = caption;


            // Stored after binding so the Excel export can restore this same table to the grid.
            descriptionKeyAddedTable = data;

            // Set last, after every binding, so all five grids stay read-only whatever tables were
            // supplied.
            this.AddedDescKeysGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.ModifiedDescKeysGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.DeletedDescKeysGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.UltraGrid1.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
        }


        /// <summary>
        /// Walks the cells of the first row and gives each column the header caption stored at the
        /// column's visible position in Common.JobOrderedFinalReportHeaderDetails. For example, a
        /// column shown at position 4 gets entry 4. The grid must have at least one row, and the
        /// list must be longer than the highest visible position.
        /// </summary>
        private void SetCaptionForTheCorrespondingColumns(UltraGrid grid)
        {
            foreach (UltraGridCell cell in grid.Rows[0].Cells)
            {
                cell.Column.Header.Caption = Common.JobOrderedFinalReportHeaderDetails[cell.Column.Header.VisiblePosition];
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The command is set before Close, so the value is in place when the dialog
                // returns to whoever opened it.
                Common.UserCommand = UserCommand.ExitDescriptionKeySet;
                // Close the dialog box

                Close();
            }
            catch (System.Exception exx)
            {
                Common.LogCrashReport(exx, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[13522], this);
            }
        }
        private void btnModify_Click(object sender, EventArgs e)
        {
            try
            {
                // The summary dialog's text is built from the set name, and its counts are taken
                // from the current row counts of four of the grids.
                string desciptionKeySetInformation = string.Format(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[13604], this.m_DescriptionKeySetName);

                DescriptionKeySetSummaryForm ndForm =
                    new DescriptionKeySetSummaryForm(desciptionKeySetInformation, this.AddedDescKeysGrid.Rows.Count,
                        this.ModifiedDescKeysGrid.Rows.Count, this.DeletedDescKeysGrid.Rows.Count, this.UnchangedDescKeysGrid.Rows.Count);
                ndForm.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[10380];
                ndForm.ShowDialog();

                // The summary dialog reports the user's answer through Common.UserCommand. Any
                // value other than ConfirmDescriptionKeySetChanges leaves this form open and
                // changes nothing.
                if (Common.UserCommand == UserCommand.ConfirmDescriptionKeySetChanges)
                {
                    // Each grid's source is cast with as, so a grid not bound to a DataTable
                    // passes null. The invalid-keys grid is not passed.
                    DescriptionKeySetFunctions.ConfirmModifyDescriptionKeySet(m_DescriptionKeySetName, m_UpdatePreviousVersionDescriptionKeys, 
                        AddedDescKeysGrid.DataSource as DataTable, ModifiedDescKeysGrid.DataSource as DataTable,
                        DeletedDescKeysGrid.DataSource as DataTable, UnchangedDescKeysGrid.DataSource as DataTable);

                    // Close the dialog box
                    Close();
                }
            }
            catch (System.Exception exx)
            {
                Common.LogCrashReport(exx, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[13678], this);
            }
        }

        /// <summary>
        /// Mark the cells of the grid whose values are not valid in red.
        /// </summary>
        /// <param name="e">grid details</param>
        internal void FillTheGridColorDependsOnValidityConditions(UltraGrid e)
        {
            // The four reference lists are fetched once per call, not once per row. Each row is
            // then checked against them.
            List<string> CircuitIds = DrawingDetails.GetCircuitIds();
            List<string> TextStyleNames = DrawingDetails.GetTextOrMTextDetails();
            List<string> LayerNames = DrawingDetails.GetLayerNamesOfCircuitFeature();
            List<string> LineTypeNames = DrawingDetails.GetLineTypeNamesOfCircuitFeatures();

            foreach (UltraGridRow row in e.Rows)
            {
                // Cells 1, 2 and 3 are exempt when they equal one constant string, compared
                // ignoring case. Otherwise they must appear in their list. Circuit ids and layer
                // names are matched case-sensitively, and text style names ignoring case.
                if (!row.Cells[1].Text.Equals(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[3736], StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!CircuitIds.Contains(row.Cells[1].Text))
                    {
                        row.Cells[1].Appearance.ForeColor = Color.Red;
                    }
                }

                if (!row.Cells[2].Text.Equals(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[3736], StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!TextStyleNames.Contains(row.Cells[2].Text, StringComparer.InvariantCultureIgnoreCase))
                    {
                        row.Cells[2].Appearance.ForeColor = Color.Red;
                    }
                }

                if (!row.Cells[3].Text.Equals(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[3736], StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!LayerNames.Contains(row.Cells[3].Text))
                    {
                        row.Cells[3].Appearance.ForeColor = Color.Red;
                    }
                }

                // The line type cell has no exemption and is matched case-sensitively.
                if (!LineTypeNames.Contains(row.Cells[5].Text))
                {
                    row.Cells[5].Appearance.ForeColor = Color.Red;
                }

                // Cells 8, 9, 10, 11, 13, 15, 17 and 19 pass through the angle helper, which
                // accepts only two fixed strings.
                FillTheCorrespondingCellOfTheGridWithValidationColorsForAngle(row.Cells[8].Text, row, 8);

                FillTheCorrespondingCellOfTheGridWithValidationColorsForAngle(row.Cells[9].Text, row, 9);

                FillTheCorrespondingCellOfTheGridWithValidationColorsForAngle(row.Cells[10].Text, row, 10);

                FillTheCorrespondingCellOfTheGridWithValidationColorsForAngle(row.Cells[11].Text, row, 11);

                FillTheCorrespondingCellOfTheGridWithValidationColorsForAngle(row.Cells[13].Text, row, 13);

                FillTheCorrespondingCellOfTheGridWithValidationColorsForAngle(row.Cells[15].Text, row, 15);

                FillTheCorrespondingCellOfTheGridWithValidationColorsForAngle(row.Cells[17].Text, row, 17);

                FillTheCorrespondingCellOfTheGridWithValidationColorsForAngle(row.Cells[19].Text, row, 19);

                double val;
                // Cell 7 must parse as a number. If it does and is not 1 while cell 8 holds a
                // valid angle and cells 10 and 11 do not, cells 7, 8, 10 and 11 all turn red. For
                // example, 2 with only cell 8 set marks four cells, while 1 marks none by this
                // rule.
                if (double.TryParse(row.Cells[7].Text, out val))
                {
                    bool firstAngleSet = TELBEZO.CIM.SurveyTemplateManager.Classes.Utils.IsValidAngle(row.Cells[8].Text);
                    bool secondAngleSet = TELBEZO.CIM.SurveyTemplateManager.Classes.Utils.IsValidAngle(row.Cells[10].Text);
                    bool thirdAngleSet = TELBEZO.CIM.SurveyTemplateManager.Classes.Utils.IsValidAngle(row.Cells[11].Text);

                    if (val != 1d && firstAngleSet && !secondAngleSet && !thirdAngleSet)
                    {
                        row.Cells[7].Appearance.ForeColor = Color.Red;
                        row.Cells[8].Appearance.ForeColor = Color.Red;
                        row.Cells[10].Appearance.ForeColor = Color.Red;
                        row.Cells[11].Appearance.ForeColor = Color.Red;
                    }
                }
                else
                {
                    // When cell 7 does not parse, only that cell is marked.
                    row.Cells[7].Appearance.ForeColor = Color.Red;
                }

                double blockSizeVal;
                // Cells 14 and 18 only need to parse as numbers; their values are not
                // range-checked.
                if (!double.TryParse(row.Cells[14].Text, out blockSizeVal))
                    row.Cells[14].Appearance.ForeColor = Color.Red;

                double largeDiaVal;
                if (!double.TryParse(row.Cells[18].Text, out largeDiaVal))
                    row.Cells[18].Appearance.ForeColor = Color.Red;

            }
        }

        /// <summary>
        /// The text passes only if it equals one of two constant strings, ignoring case, and is
        /// marked red otherwise. When the text is empty, the cell's value is replaced with one of
        /// those constants first. The comparison still uses the text that was passed in.
        /// </summary>
        internal static void FillTheCorrespondingCellOfTheGridWithValidationColorsForAngle(string text, UltraGridRow row, int VisibleIndex)
        {
            if (string.IsNullOrEmpty(text))
            {
                row.Cells[VisibleIndex].Value = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[4442];
            }
            if (!text.Equals(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[4432], StringComparison.InvariantCultureIgnoreCase) && !text.Equals(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[4442], StringComparison.InvariantCultureIgnoreCase))
            {
                row.Cells[VisibleIndex].Appearance.ForeColor = Color.Red;
            }
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // The spreadsheet at the set's path is read first, so an unreadable file throws
                // and is logged by the catch below.
                System.Data.DataTable dataSource = TELBEZO.CIM.SurveyTemplateManager.Classes.SpreadsheetFunctions.ReadExcelFileIntoDataTable(m_DescriptionKeySetFilePath);

                // Fewer columns in the sheet than in the header list stops the export with an
                // error message, and nothing is written.
                if (dataSource.Columns.Count < Common.JobOrderedFinalReportHeaderDetails.Count)
                {
                    string message = string.Format(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[13784], m_DescriptionKeySetFilePath);

                    MessageBox.Show(message,
                                    TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[2690],
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
                else
                {
                    // Common.UserCommand chooses the report: the modify flow exports all
                    // description key changes with the selected fields, and any other command
                    // writes the added-keys sheet.
                    if (Common.UserCommand == UserCommand.ModifyDescriptionKeySet)
                    {
                        TELBEZO.CIM.SurveyTemplateManager.Forms.Commands.GenerateDescriptionKeyExcelReport(Commands.NewSurveyTemplateExportToExcelForm(),
                        Commands.GetAllDescKeyChangesToBeExported(), Commands.GetSelectedFieldsForDescKeyExport(),
                        this, Commands.NewSurveyTemplateExportSupression(), m_DescriptionKeySetFilePath);
                    }
                    else
                    {
                        // The added-keys grid is detached while the sheet is written. The finally
                        // block restores it even when the write throws, and the outer catch then
                        // logs the exception.
                        this.AddedDescKeysGrid.DataSource = null;
                        try
                        {
                            TELBEZO.CIM.SurveyTemplateManager.Forms.Commands.WriteDataIntoAnExcelSheetForDescKeyExport(Commands.NewSurveyTemplateExportToExcelForm(), this, m_DescriptionKeySetFilePath);
                        }
                        finally
                        {
                            // The grid is bound to the same table again once the sheet is written.
                            this.AddedDescKeysGrid.DataSource = descriptionKeyAddedTable;
                            // The coloring and captions are applied again to the rows of the
                            // rebound grid.
                            FillTheGridColorDependsOnValidityConditions(this.AddedDescKeysGrid);
                            if (this.AddedDescKeysGrid.Rows.Count > 0)
                                SetCaptionForTheCorrespondingColumns(this.AddedDescKeysGrid);
                        }
                    }
                }

            }
            catch (System.Exception exx)
            {
                Common.LogCrashReport(exx, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[13896], this);
            }

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The command is set before Close, so the value is in place when the dialog
                // returns.
                Common.UserCommand = UserCommand.ImportDescriptionKeySet;
                // Close the dialog box

                Close();
            }
            catch (System.Exception exx)
            {
                Common.LogCrashReport(exx, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[13942], this);
            }
        }

        /// <summary>
        /// Clicking a cell here clears the selected rows in the other four grids, so at most one
        /// grid shows a selection. Any exception while clearing is ignored.
        /// </summary>
        private void AddedDescKeysGrid_ClickCell(object sender, ClickCellEventArgs e)
        {
            try
            {
                UnchangedDescKeysGrid.Selected.Rows.Clear();
                ModifiedDescKeysGrid.Selected.Rows.Clear();
                DeletedDescKeysGrid.Selected.Rows.Clear();
                UltraGrid1.Selected.Rows.Clear();
            }
            catch (Exception)
            {

            }
        }

        private void ModifiedDescKeysGrid_ClickCell(object sender, ClickCellEventArgs e)
        {
            try
            {
                AddedDescKeysGrid.Selected.Rows.Clear();
                UltraGrid1.Selected.Rows.Clear();
                DeletedDescKeysGrid.Selected.Rows.Clear();
                UnchangedDescKeysGrid.Selected.Rows.Clear();
            }
            catch (Exception)
            {

            }
        }


        private void DeletedDescKeysGrid_ClickCell(object sender, ClickCellEventArgs e)
        {
            try
            {
                UltraGrid1.Selected.Rows.Clear();
                AddedDescKeysGrid.Selected.Rows.Clear();
                ModifiedDescKeysGrid.Selected.Rows.Clear();
                UnchangedDescKeysGrid.Selected.Rows.Clear();
            }
            catch (Exception)
            {

            }
        }

        private void UnchangedDescKeysGrid_ClickCell(object sender, ClickCellEventArgs e)
        {
            try
            {
                AddedDescKeysGrid.Selected.Rows.Clear();
                ModifiedDescKeysGrid.Selected.Rows.Clear();
                DeletedDescKeysGrid.Selected.Rows.Clear();
                UltraGrid1.Selected.Rows.Clear();
            }
            catch (Exception)
            {

            }
        }

        private void AddedDescKeysGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {

        }

        /// <summary>
        /// Runs on Load, after the caller has bound the tables, so the sections with rows open when
        /// the form first shows. A failure is logged and the form still opens.
        /// </summary>
        private void ReportForm_Load(object sender, EventArgs e)
        {
            try
            {
                ShowAndHideGroupBoxes();
            }
            catch (System.Exception ex)
            {
                Common.LogCrashReport(ex, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[13954], this);
            }
        }

        private void ReportForm_Load1(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (System.Exception ex)
            {
                Common.LogCrashReport(ex, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14000], this);
            }
        }

        /// <summary>
        /// Same rule as the other click handlers: clearing the other four grids keeps the selection
        /// in the invalid-keys grid alone.
        /// </summary>
        private void UltraGrid1_ClickCell(object sender, Infragistics.Win.UltraWinGrid.ClickCellEventArgs e)
        {
            try
            {
                AddedDescKeysGrid.Selected.Rows.Clear();
                UnchangedDescKeysGrid.Selected.Rows.Clear();
                ModifiedDescKeysGrid.Selected.Rows.Clear();
                DeletedDescKeysGrid.Selected.Rows.Clear();
            }
            catch (Exception)
            {

            }
        }

        private void ShowUserGuide()
        {
            // The guide is opened with this form as owner.
            TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(Common.GetUserGuideFilename(), this);
        }

        private void ShowAboutForm()
        {
            // Get the latest installer download url.
            string purchaseURL = string.Empty;
            // Both addresses come from the product id: the buy-now link goes into PurchaseURL and
            // the installer download link into purchaseURL. They are passed to AboutFormData in
            // that order.
            string PurchaseURL = Common.GetProductIDBySurveyClass().GetBuyNowUrl();
            purchaseURL = Common.GetProductIDBySurveyClass().GetLatestInstallerDownloadUrl();

            Util.CommonDialogs.AboutFormData formData = new Util.CommonDialogs.AboutFormData(
                Common.GetApplicationId(),
                Common.getVersion(),
                Common.getRegistrationProdId(),
                Common.getVersionLastUpdaterInitials(),
                Common.getVersionDate(),
                Common.GetUserGuideFilename(),
                Assembly.GetExecutingAssembly(),
                purchaseURL,
                PurchaseURL,
                TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[4728],
                TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[4808]);

            // ProductFamily is set on the data object before the AboutForm is built from it.
            formData.ProductFamily = TELBEZO.Util.CommonDialogs.ProductFamily.Benchmark;

            TELBEZO.Util.CommonDialogs.AboutForm aboutForm = new Util.CommonDialogs.AboutForm(formData);
            aboutForm.ShowDialog(this);
        }

        private void ShowOptionsForm()
        {
            try
            {
                // The options dialog is modal and owned by this form; a failure is logged here,
                // not raised to the menu handler.
                OptionsForm optionsForm = new OptionsForm(true);
                optionsForm.ShowDialog(this);
            }
            catch (System.Exception ex)
            {
                Common.LogCrashReport(ex, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[4890], this);
            }
        }

        private void Util_RequestFeature()
        {
            string featureUrl = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[4728];
            // The base string is completed with the application id and this assembly, and the
            // result is handed to Process.Start to open.
            featureUrl = Util.CommonDialogs.AboutForm.UpdateRequestFeatureURL(featureUrl,
                                                                Common.GetApplicationId(),
                                                                Assembly.GetExecutingAssembly());

            // Go to the URL. This will start an external browser (e.g. IE).
            System.Diagnostics.Process.Start(featureUrl);
        }

        private void Util_ReportBug()
        {
            string reportBugUrl = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[4808];
            // Like the feature request, but the registration product id is also added to the
            // address.
            reportBugUrl = Util.CommonDialogs.AboutForm.UpdateReportBugURL(reportBugUrl,
                                                                Common.GetApplicationId(),
                                                                Common.getRegistrationProdId(),
                                                                Assembly.GetExecutingAssembly());

            // Go to the URL. This will start an external browser (e.g. IE).
            System.Diagnostics.Process.Start(reportBugUrl);
        }

        private void ReviewOurVideos()
        {
            // The videos address is built only from the application id.
            string videoUrl = TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL(Common.GetApplicationId());

            // Go to the URL. This will start an external browser (e.g. IE).
            System.Diagnostics.Process.Start(videoUrl);
        }

        /// <summary>
        /// This button and the check-for-updates menu item both open the About form and log
        /// failures under the same string.
        /// </summary>
        private void toolStripUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Show the About Form application (include the current version) in it.
                ShowAboutForm();
            }
            catch (System.Exception ex)
            {
                Common.LogCrashReport(ex, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[5036], this);
            }
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Show the About Form application (include the current version) in it.
                ShowAboutForm();
            }
            catch (System.Exception ex)
            {
                Common.LogCrashReport(ex, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[5036], this);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Exit from the menu sets the same command as Cancel before closing.
                Common.UserCommand = UserCommand.ExitDescriptionKeySet;
                // Close the dialog box

                Close();
            }
            catch (System.Exception ex)
            {
                Common.LogCrashReport(ex, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[5124], this);
            }
        }

        private void toolStripHelpButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (System.Exception ex)
            {
                Common.LogCrashReport(ex, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[5176], this);
            }

        }

        /// <summary>
        /// InitializeComponent wires the review-what's-new menu item to this handler as well, so it
        /// also opens the user guide.
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (System.Exception ex)
            {
                Common.LogCrashReport(ex, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[5176], this);
            }

        }

        private void toolStripOptions_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptionsForm();
            }
            catch (System.Exception ex)
            {
                Common.LogCrashReport(ex, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[5246], this);
            }
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptionsForm();
            }
            catch (System.Exception ex)
            {
                Common.LogCrashReport(ex, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[5246], this);
            }
        }

        /// <summary>
        /// Uses the manager stored by the constructor; any exception, including a missing manager,
        /// is logged here.
        /// </summary>
        private void manageLicenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_LicenseManager.ChangeLicensing();
            }
            catch (System.Exception ex)
            {
                Common.LogCrashReport(ex, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[5334], this);
            }

        }

        private void requestFeatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Util_RequestFeature();
            }
            catch (System.Exception ex)
            {
                Common.LogCrashReport(ex, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[5420], this);
            }
        }

        private void reportBugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Util_ReportBug();
            }
            catch (System.Exception ex)
            {
                Common.LogCrashReport(ex, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[5464], this);
            }
        }
       
        private void toolStripVideos_Click(object sender, EventArgs e)
        {
            try
            {
                ReviewOurVideos();
            }
            catch (System.Exception ex)
            {
                Common.LogCrashReport(ex, TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[5498], this);
            }
        }

        /// <summary>
        /// Wired to this form's FormClosed event in InitializeComponent. Setting the manager to
        /// null after Dispose means a later call finds nothing to dispose again.
        /// </summary>
        private void OptionsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ensure mutex is release. That's important for when the app is started via a portable app.

            Common.CloseMutex();

            if (m_LicenseManager != null)
            {
                m_LicenseManager.Dispose();
                m_LicenseManager = null;
            }
        }

        /// <summary>
        /// Standard designer cleanup: components owns the data source, the container editor and the
        /// layout manager created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The five sections are docked Top inside ultraPanel1 and added in
        /// reverse, so they appear as added, modified, unchanged, deleted, then invalid (y 0, 24,
        /// 48, 72, 96), all starting collapsed. Cancel also carries DialogResult.Cancel. Load and
        /// FormClosed are wired to ReportForm_Load and OptionsForm_FormClosed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand1 = new Infragistics.Win.UltraWinDataSource.UltraDataBand(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14070]);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14086]);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14106]);
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand2 = new Infragistics.Win.UltraWinDataSource.UltraDataBand(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14126]);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14142]);
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand3 = new Infragistics.Win.UltraWinDataSource.UltraDataBand(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14154]);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14170]);
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand4 = new Infragistics.Win.UltraWinDataSource.UltraDataBand(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14188]);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14204]);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DescriptionKeySetReportForm));
            this.ultraDataSource1 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.expandableGroup1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.AddedDescKeysGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.UltraControlContainerEditor = new Infragistics.Win.UltraWinEditors.UltraControlContainerEditor(this.components);
            this.UltraGridBagLayoutManager1 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.expGroupBoxModifiedDescKeys = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ModifiedDescKeysGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnExcel = new System.Windows.Forms.Button();
            this.OkButtonBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.expGroupBoxDeletedDescKeys = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.DeletedDescKeysGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.expGroupBoxUnchangedDescKeys = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.UnchangedDescKeysGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.UltraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reviewWhatsNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportBugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageLicenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripHelpButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripVideosButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripUpdate = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expandableGroup1)).BeginInit();
            this.expandableGroup1.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AddedDescKeysGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraControlContainerEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraGridBagLayoutManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expGroupBoxModifiedDescKeys)).BeginInit();
            this.expGroupBoxModifiedDescKeys.SuspendLayout();
            this.ultraExpandableGroupBoxPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ModifiedDescKeysGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OkButtonBox)).BeginInit();
            this.OkButtonBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expGroupBoxDeletedDescKeys)).BeginInit();
            this.expGroupBoxDeletedDescKeys.SuspendLayout();
            this.ultraExpandableGroupBoxPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeletedDescKeysGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expGroupBoxUnchangedDescKeys)).BeginInit();
            this.expGroupBoxUnchangedDescKeys.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UnchangedDescKeysGrid)).BeginInit();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
            this.ultraExpandableGroupBox1.SuspendLayout();
            this.ultraExpandableGroupBoxPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UltraGrid1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraDataSource1
            // 
            ultraDataBand1.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            ultraDataBand2.Columns.AddRange(new object[] {
            ultraDataColumn3});
            ultraDataBand3.Columns.AddRange(new object[] {
            ultraDataColumn4});
            ultraDataBand4.Columns.AddRange(new object[] {
            ultraDataColumn5});
            this.ultraDataSource1.Band.ChildBands.AddRange(new object[] {
            ultraDataBand1,
            ultraDataBand2,
            ultraDataBand3,
            ultraDataBand4});
            // 
            // expandableGroup1
            // 
            this.expandableGroup1.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.expandableGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandableGroup1.Expanded = false;
            this.expandableGroup1.ExpandedSize = new System.Drawing.Size(845, 270);
            this.expandableGroup1.Location = new System.Drawing.Point(0, 0);
            this.expandableGroup1.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14226];
            this.expandableGroup1.Size = new System.Drawing.Size(845, 24);
            this.expandableGroup1.TabIndex = 0;
            this.expandableGroup1.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14292];
            this.expandableGroup1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.AddedDescKeysGrid);
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel1.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14314];
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(895, 198);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel1.Visible = false;
            // 
            // AddedDescKeysGrid
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.AddedDescKeysGrid.DisplayLayout.Appearance = appearance1;
            this.AddedDescKeysGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.AddedDescKeysGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.AddedDescKeysGrid.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.AddedDescKeysGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.AddedDescKeysGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.AddedDescKeysGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.AddedDescKeysGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.AddedDescKeysGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.AddedDescKeysGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.AddedDescKeysGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.AddedDescKeysGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            this.AddedDescKeysGrid.DisplayLayout.Override.CardAreaAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.Color.Silver;
            appearance6.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.AddedDescKeysGrid.DisplayLayout.Override.CellAppearance = appearance6;
            this.AddedDescKeysGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.AddedDescKeysGrid.DisplayLayout.Override.CellPadding = 0;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance7.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance7.BorderColor = System.Drawing.SystemColors.Window;
            this.AddedDescKeysGrid.DisplayLayout.Override.GroupByRowAppearance = appearance7;
            appearance8.TextHAlignAsString = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14376];
            this.AddedDescKeysGrid.DisplayLayout.Override.HeaderAppearance = appearance8;
            this.AddedDescKeysGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.AddedDescKeysGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            this.AddedDescKeysGrid.DisplayLayout.Override.RowAppearance = appearance9;
            this.AddedDescKeysGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.AddedDescKeysGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance10.BackColor = System.Drawing.SystemColors.ControlLight;
            this.AddedDescKeysGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance10;
            this.AddedDescKeysGrid.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
            this.AddedDescKeysGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.AddedDescKeysGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.AddedDescKeysGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.AddedDescKeysGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.AddedDescKeysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AddedDescKeysGrid.Location = new System.Drawing.Point(0, 0);
            this.AddedDescKeysGrid.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14388];
            this.AddedDescKeysGrid.Size = new System.Drawing.Size(895, 198);
            this.AddedDescKeysGrid.TabIndex = 2;
            this.AddedDescKeysGrid.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14426];
            this.AddedDescKeysGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.AddedDescKeysGrid_AfterSelectChange);
            this.AddedDescKeysGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.AddedDescKeysGrid_ClickCell);
            // 
            // UltraControlContainerEditor
            // 
            this.UltraControlContainerEditor.ContainingControl = this;
            this.UltraControlContainerEditor.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14482];
            // 
            // expGroupBoxModifiedDescKeys
            // 
            this.expGroupBoxModifiedDescKeys.Controls.Add(this.ultraExpandableGroupBoxPanel3);
            this.expGroupBoxModifiedDescKeys.Dock = System.Windows.Forms.DockStyle.Top;
            this.expGroupBoxModifiedDescKeys.Expanded = false;
            this.expGroupBoxModifiedDescKeys.ExpandedSize = new System.Drawing.Size(845, 281);
            this.expGroupBoxModifiedDescKeys.Location = new System.Drawing.Point(0, 24);
            this.expGroupBoxModifiedDescKeys.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14542];
            this.expGroupBoxModifiedDescKeys.Size = new System.Drawing.Size(845, 24);
            this.expGroupBoxModifiedDescKeys.TabIndex = 1;
            this.expGroupBoxModifiedDescKeys.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14616];
            this.expGroupBoxModifiedDescKeys.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.ModifiedDescKeysGrid);
            this.ultraExpandableGroupBoxPanel3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel3.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14644];
            this.ultraExpandableGroupBoxPanel3.Size = new System.Drawing.Size(878, 257);
            this.ultraExpandableGroupBoxPanel3.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel3.Visible = false;
            // 
            // ModifiedDescKeysGrid
            // 
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ModifiedDescKeysGrid.DisplayLayout.Appearance = appearance11;
            this.ModifiedDescKeysGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ModifiedDescKeysGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            this.ModifiedDescKeysGrid.DisplayLayout.GroupByBox.Appearance = appearance12;
            appearance13.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ModifiedDescKeysGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance13;
            this.ModifiedDescKeysGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ModifiedDescKeysGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance14.BackColor2 = System.Drawing.SystemColors.Control;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ModifiedDescKeysGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance14;
            this.ModifiedDescKeysGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.ModifiedDescKeysGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.ModifiedDescKeysGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ModifiedDescKeysGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            this.ModifiedDescKeysGrid.DisplayLayout.Override.CardAreaAppearance = appearance15;
            appearance16.BorderColor = System.Drawing.Color.Silver;
            appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ModifiedDescKeysGrid.DisplayLayout.Override.CellAppearance = appearance16;
            this.ModifiedDescKeysGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ModifiedDescKeysGrid.DisplayLayout.Override.CellPadding = 0;
            appearance17.BackColor = System.Drawing.SystemColors.Control;
            appearance17.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance17.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance17.BorderColor = System.Drawing.SystemColors.Window;
            this.ModifiedDescKeysGrid.DisplayLayout.Override.GroupByRowAppearance = appearance17;
            appearance18.TextHAlignAsString = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14376];
            this.ModifiedDescKeysGrid.DisplayLayout.Override.HeaderAppearance = appearance18;
            this.ModifiedDescKeysGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ModifiedDescKeysGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.BorderColor = System.Drawing.Color.Silver;
            this.ModifiedDescKeysGrid.DisplayLayout.Override.RowAppearance = appearance19;
            this.ModifiedDescKeysGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ModifiedDescKeysGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance20.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ModifiedDescKeysGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance20;
            this.ModifiedDescKeysGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ModifiedDescKeysGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ModifiedDescKeysGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ModifiedDescKeysGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ModifiedDescKeysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ModifiedDescKeysGrid.Location = new System.Drawing.Point(0, 0);
            this.ModifiedDescKeysGrid.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14706];
            this.ModifiedDescKeysGrid.Size = new System.Drawing.Size(878, 257);
            this.ModifiedDescKeysGrid.TabIndex = 2;
            this.ModifiedDescKeysGrid.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14752];
            this.ModifiedDescKeysGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ModifiedDescKeysGrid_ClickCell);
            // 
            // btnModify
            // 
            this.btnModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModify.Location = new System.Drawing.Point(521, 11);
            this.btnModify.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14776];
            this.btnModify.Size = new System.Drawing.Size(75, 23);
            this.btnModify.TabIndex = 2;
            this.btnModify.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14800];
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(602, 11);
            this.btnCancel.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[9758];
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[9780];
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(683, 11);
            this.btnOk.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14808];
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[13942];
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExcel.Location = new System.Drawing.Point(764, 11);
            this.btnExcel.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14826];
            this.btnExcel.Size = new System.Drawing.Size(75, 23);
            this.btnExcel.TabIndex = 5;
            this.btnExcel.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14848];
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // OkButtonBox
            // 
            this.OkButtonBox.Controls.Add(this.btnExcel);
            this.OkButtonBox.Controls.Add(this.btnModify);
            this.OkButtonBox.Controls.Add(this.btnCancel);
            this.OkButtonBox.Controls.Add(this.btnOk);
            this.OkButtonBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.OkButtonBox.Location = new System.Drawing.Point(0, 543);
            this.OkButtonBox.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14864];
            this.OkButtonBox.Size = new System.Drawing.Size(845, 40);
            this.OkButtonBox.TabIndex = 6;
            // 
            // expGroupBoxDeletedDescKeys
            // 
            this.expGroupBoxDeletedDescKeys.Controls.Add(this.ultraExpandableGroupBoxPanel4);
            this.expGroupBoxDeletedDescKeys.Dock = System.Windows.Forms.DockStyle.Top;
            this.expGroupBoxDeletedDescKeys.Expanded = false;
            this.expGroupBoxDeletedDescKeys.ExpandedSize = new System.Drawing.Size(845, 300);
            this.expGroupBoxDeletedDescKeys.Location = new System.Drawing.Point(0, 72);
            this.expGroupBoxDeletedDescKeys.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14896];
            this.expGroupBoxDeletedDescKeys.Size = new System.Drawing.Size(845, 24);
            this.expGroupBoxDeletedDescKeys.TabIndex = 8;
            this.expGroupBoxDeletedDescKeys.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14970];
            this.expGroupBoxDeletedDescKeys.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraExpandableGroupBoxPanel4
            // 
            this.ultraExpandableGroupBoxPanel4.Controls.Add(this.DeletedDescKeysGrid);
            this.ultraExpandableGroupBoxPanel4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel4.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[15000];
            this.ultraExpandableGroupBoxPanel4.Size = new System.Drawing.Size(878, 512);
            this.ultraExpandableGroupBoxPanel4.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel4.Visible = false;
            // 
            // DeletedDescKeysGrid
            // 
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.DeletedDescKeysGrid.DisplayLayout.Appearance = appearance21;
            this.DeletedDescKeysGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.DeletedDescKeysGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance22.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance22.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance22.BorderColor = System.Drawing.SystemColors.Window;
            this.DeletedDescKeysGrid.DisplayLayout.GroupByBox.Appearance = appearance22;
            appearance23.ForeColor = System.Drawing.SystemColors.GrayText;
            this.DeletedDescKeysGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance23;
            this.DeletedDescKeysGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.DeletedDescKeysGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance24.BackColor2 = System.Drawing.SystemColors.Control;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance24.ForeColor = System.Drawing.SystemColors.GrayText;
            this.DeletedDescKeysGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance24;
            this.DeletedDescKeysGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.DeletedDescKeysGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            appearance25.ForeColor = System.Drawing.SystemColors.ControlText;
            this.DeletedDescKeysGrid.DisplayLayout.Override.ActiveCellAppearance = appearance25;
            this.DeletedDescKeysGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.DeletedDescKeysGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance26.BackColor = System.Drawing.SystemColors.Window;
            this.DeletedDescKeysGrid.DisplayLayout.Override.CardAreaAppearance = appearance26;
            appearance27.BorderColor = System.Drawing.Color.Silver;
            appearance27.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.DeletedDescKeysGrid.DisplayLayout.Override.CellAppearance = appearance27;
            this.DeletedDescKeysGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.DeletedDescKeysGrid.DisplayLayout.Override.CellPadding = 0;
            appearance28.BackColor = System.Drawing.SystemColors.Control;
            appearance28.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance28.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.BorderColor = System.Drawing.SystemColors.Window;
            this.DeletedDescKeysGrid.DisplayLayout.Override.GroupByRowAppearance = appearance28;
            appearance29.TextHAlignAsString = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14376];
            this.DeletedDescKeysGrid.DisplayLayout.Override.HeaderAppearance = appearance29;
            this.DeletedDescKeysGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.DeletedDescKeysGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance30.BackColor = System.Drawing.SystemColors.Window;
            appearance30.BorderColor = System.Drawing.Color.Silver;
            this.DeletedDescKeysGrid.DisplayLayout.Override.RowAppearance = appearance30;
            this.DeletedDescKeysGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.DeletedDescKeysGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance31.BackColor = System.Drawing.SystemColors.ControlLight;
            this.DeletedDescKeysGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance31;
            this.DeletedDescKeysGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.DeletedDescKeysGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.DeletedDescKeysGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.DeletedDescKeysGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.DeletedDescKeysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DeletedDescKeysGrid.Location = new System.Drawing.Point(0, 0);
            this.DeletedDescKeysGrid.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[15062];
            this.DeletedDescKeysGrid.Size = new System.Drawing.Size(878, 512);
            this.DeletedDescKeysGrid.TabIndex = 5;
            this.DeletedDescKeysGrid.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14752];
            this.DeletedDescKeysGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.DeletedDescKeysGrid_ClickCell);
            // 
            // expGroupBoxUnchangedDescKeys
            // 
            this.expGroupBoxUnchangedDescKeys.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.expGroupBoxUnchangedDescKeys.Dock = System.Windows.Forms.DockStyle.Top;
            this.expGroupBoxUnchangedDescKeys.Expanded = false;
            this.expGroupBoxUnchangedDescKeys.ExpandedSize = new System.Drawing.Size(845, 270);
            this.expGroupBoxUnchangedDescKeys.Location = new System.Drawing.Point(0, 48);
            this.expGroupBoxUnchangedDescKeys.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[15108];
            this.expGroupBoxUnchangedDescKeys.Size = new System.Drawing.Size(845, 24);
            this.expGroupBoxUnchangedDescKeys.TabIndex = 9;
            this.expGroupBoxUnchangedDescKeys.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[15186];
            this.expGroupBoxUnchangedDescKeys.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.UnchangedDescKeysGrid);
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel2.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[15220];
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(878, 277);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel2.Visible = false;
            // 
            // UnchangedDescKeysGrid
            // 
            appearance32.BackColor = System.Drawing.SystemColors.Window;
            appearance32.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.UnchangedDescKeysGrid.DisplayLayout.Appearance = appearance32;
            this.UnchangedDescKeysGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.UnchangedDescKeysGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance33.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            this.UnchangedDescKeysGrid.DisplayLayout.GroupByBox.Appearance = appearance33;
            appearance34.ForeColor = System.Drawing.SystemColors.GrayText;
            this.UnchangedDescKeysGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance34;
            this.UnchangedDescKeysGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.UnchangedDescKeysGrid.DisplayLayout.GroupByBox.Hidden = true;
            appearance35.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance35.BackColor2 = System.Drawing.SystemColors.Control;
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance35.ForeColor = System.Drawing.SystemColors.GrayText;
            this.UnchangedDescKeysGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance35;
            this.UnchangedDescKeysGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.UnchangedDescKeysGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance36.BackColor = System.Drawing.SystemColors.Window;
            appearance36.ForeColor = System.Drawing.SystemColors.ControlText;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.ActiveCellAppearance = appearance36;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.CardAreaAppearance = appearance37;
            appearance38.BorderColor = System.Drawing.Color.Silver;
            appearance38.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.CellAppearance = appearance38;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.CellPadding = 0;
            appearance39.BackColor = System.Drawing.SystemColors.Control;
            appearance39.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance39.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance39.BorderColor = System.Drawing.SystemColors.Window;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.GroupByRowAppearance = appearance39;
            appearance40.TextHAlignAsString = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14376];
            this.UnchangedDescKeysGrid.DisplayLayout.Override.HeaderAppearance = appearance40;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance41.BackColor = System.Drawing.SystemColors.Window;
            appearance41.BorderColor = System.Drawing.Color.Silver;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.RowAppearance = appearance41;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance42.BackColor = System.Drawing.SystemColors.ControlLight;
            this.UnchangedDescKeysGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance42;
            this.UnchangedDescKeysGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.UnchangedDescKeysGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.UnchangedDescKeysGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.UnchangedDescKeysGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.UnchangedDescKeysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UnchangedDescKeysGrid.Location = new System.Drawing.Point(0, 0);
            this.UnchangedDescKeysGrid.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[15282];
            this.UnchangedDescKeysGrid.Size = new System.Drawing.Size(878, 277);
            this.UnchangedDescKeysGrid.TabIndex = 4;
            this.UnchangedDescKeysGrid.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14752];
            this.UnchangedDescKeysGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.UnchangedDescKeysGrid_ClickCell);
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.AutoScroll = true;
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraExpandableGroupBox1);
            this.ultraPanel1.ClientArea.Controls.Add(this.expGroupBoxDeletedDescKeys);
            this.ultraPanel1.ClientArea.Controls.Add(this.expGroupBoxUnchangedDescKeys);
            this.ultraPanel1.ClientArea.Controls.Add(this.expGroupBoxModifiedDescKeys);
            this.ultraPanel1.ClientArea.Controls.Add(this.expandableGroup1);
            this.ultraPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPanel1.Location = new System.Drawing.Point(0, 43);
            this.ultraPanel1.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[15332];
            this.ultraPanel1.Size = new System.Drawing.Size(845, 500);
            this.ultraPanel1.TabIndex = 10;
            // 
            // ultraExpandableGroupBox1
            // 
            this.ultraExpandableGroupBox1.Controls.Add(this.ultraExpandableGroupBoxPanel5);
            this.ultraExpandableGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraExpandableGroupBox1.Expanded = false;
            this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(845, 220);
            this.ultraExpandableGroupBox1.Location = new System.Drawing.Point(0, 96);
            this.ultraExpandableGroupBox1.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[15358];
            this.ultraExpandableGroupBox1.Size = new System.Drawing.Size(845, 24);
            this.ultraExpandableGroupBox1.TabIndex = 10;
            this.ultraExpandableGroupBox1.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[15436];
            this.ultraExpandableGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraExpandableGroupBoxPanel5
            // 
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.UltraGrid1);
            this.ultraExpandableGroupBoxPanel5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel5.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[15470];
            this.ultraExpandableGroupBoxPanel5.Size = new System.Drawing.Size(895, 166);
            this.ultraExpandableGroupBoxPanel5.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel5.Visible = false;
            // 
            // UltraGrid1
            // 
            appearance43.BackColor = System.Drawing.SystemColors.Window;
            appearance43.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.UltraGrid1.DisplayLayout.Appearance = appearance43;
            this.UltraGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.UltraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance44.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance44.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance44.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance44.BorderColor = System.Drawing.SystemColors.Window;
            this.UltraGrid1.DisplayLayout.GroupByBox.Appearance = appearance44;
            appearance45.ForeColor = System.Drawing.SystemColors.GrayText;
            this.UltraGrid1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance45;
            this.UltraGrid1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance46.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance46.BackColor2 = System.Drawing.SystemColors.Control;
            appearance46.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance46.ForeColor = System.Drawing.SystemColors.GrayText;
            this.UltraGrid1.DisplayLayout.GroupByBox.PromptAppearance = appearance46;
            this.UltraGrid1.DisplayLayout.MaxColScrollRegions = 1;
            this.UltraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            this.UltraGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.UltraGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance47.BackColor = System.Drawing.SystemColors.Window;
            this.UltraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance47;
            appearance48.BorderColor = System.Drawing.Color.Silver;
            appearance48.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.UltraGrid1.DisplayLayout.Override.CellAppearance = appearance48;
            this.UltraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.UltraGrid1.DisplayLayout.Override.CellPadding = 0;
            appearance49.BackColor = System.Drawing.SystemColors.Control;
            appearance49.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance49.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance49.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance49.BorderColor = System.Drawing.SystemColors.Window;
            this.UltraGrid1.DisplayLayout.Override.GroupByRowAppearance = appearance49;
            appearance50.TextHAlignAsString = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[14376];
            this.UltraGrid1.DisplayLayout.Override.HeaderAppearance = appearance50;
            this.UltraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.UltraGrid1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance51.BackColor = System.Drawing.SystemColors.Window;
            appearance51.BorderColor = System.Drawing.Color.Silver;
            this.UltraGrid1.DisplayLayout.Override.RowAppearance = appearance51;
            this.UltraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.UltraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance52.BackColor = System.Drawing.SystemColors.ControlLight;
            this.UltraGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance52;
            this.UltraGrid1.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
            this.UltraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.UltraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.UltraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UltraGrid1.Location = new System.Drawing.Point(0, 0);
            this.UltraGrid1.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[15532];
            this.UltraGrid1.Size = new System.Drawing.Size(895, 166);
            this.UltraGrid1.TabIndex = 1;
            this.UltraGrid1.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[15582];
            this.UltraGrid1.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.UltraGrid1_ClickCell);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripHelp,
            this.toolStripSeparator16,
            this.toolStripHelpButton,
            this.toolStripVideosButton,
            this.toolStripUpdate});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7398];
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(845, 43);
            this.toolStrip1.TabIndex = 13;
            this.toolStrip1.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7398];
            // 
            // toolStripHelp
            // 
            this.toolStripHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator9,
            this.toolStripSeparator11,
            this.optionsToolStripMenuItem,
            this.toolStripSeparator12,
            this.helpToolStripMenuItem,
            this.reviewWhatsNewToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem,
            this.requestFeatureToolStripMenuItem,
            this.reportBugToolStripMenuItem,
            this.manageLicenseToolStripMenuItem,
            this.toolStripSeparator15,
            this.exitToolStripMenuItem});
            this.toolStripHelp.Image = ((System.Drawing.Image)(resources.GetObject(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7422])));
            this.toolStripHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripHelp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripHelp.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7456];
            this.toolStripHelp.Padding = new System.Windows.Forms.Padding(2);
            this.toolStripHelp.Size = new System.Drawing.Size(49, 40);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7478];
            this.toolStripSeparator9.Size = new System.Drawing.Size(155, 6);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7520];
            this.toolStripSeparator11.Size = new System.Drawing.Size(155, 6);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7562])));
            this.optionsToolStripMenuItem.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7600];
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.optionsToolStripMenuItem.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7626];
            this.optionsToolStripMenuItem.ToolTipText = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7644];
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7752];
            this.toolStripSeparator12.Size = new System.Drawing.Size(155, 6);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7792])));
            this.helpToolStripMenuItem.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7824];
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.helpToolStripMenuItem.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7844];
            this.helpToolStripMenuItem.ToolTipText = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7856];
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // reviewWhatsNewToolStripMenuItem
            // 
            this.reviewWhatsNewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7940])));
            this.reviewWhatsNewToolStripMenuItem.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7976];
            this.reviewWhatsNewToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.reviewWhatsNewToolStripMenuItem.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8000];
            this.reviewWhatsNewToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8016])));
            this.checkForUpdatesToolStripMenuItem.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8050];
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.checkForUpdatesToolStripMenuItem.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8072];
            this.checkForUpdatesToolStripMenuItem.ToolTipText = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8086];
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // requestFeatureToolStripMenuItem
            // 
            this.requestFeatureToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8126])));
            this.requestFeatureToolStripMenuItem.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8204];
            this.requestFeatureToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.requestFeatureToolStripMenuItem.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8270];
            this.requestFeatureToolStripMenuItem.Click += new System.EventHandler(this.requestFeatureToolStripMenuItem_Click);
            // 
            // reportBugToolStripMenuItem
            // 
            this.reportBugToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8304])));
            this.reportBugToolStripMenuItem.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8372];
            this.reportBugToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.reportBugToolStripMenuItem.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8428];
            this.reportBugToolStripMenuItem.Click += new System.EventHandler(this.reportBugToolStripMenuItem_Click);
            // 
            // manageLicenseToolStripMenuItem
            // 
            this.manageLicenseToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8452])));
            this.manageLicenseToolStripMenuItem.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8504];
            this.manageLicenseToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.manageLicenseToolStripMenuItem.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8544];
            this.manageLicenseToolStripMenuItem.ToolTipText = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8578];
            this.manageLicenseToolStripMenuItem.Click += new System.EventHandler(this.manageLicenseToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8748];
            this.toolStripSeparator15.Size = new System.Drawing.Size(155, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8790];
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.exitToolStripMenuItem.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8810];
            this.exitToolStripMenuItem.ToolTipText = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8822];
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8864];
            this.toolStripSeparator16.Size = new System.Drawing.Size(6, 43);
            // 
            // toolStripHelpButton
            // 
            this.toolStripHelpButton.Image = ((System.Drawing.Image)(resources.GetObject(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[9006])));
            this.toolStripHelpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripHelpButton.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[9036];
            this.toolStripHelpButton.Size = new System.Drawing.Size(52, 40);
            this.toolStripHelpButton.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7844];
            this.toolStripHelpButton.ToolTipText = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[7856];
            this.toolStripHelpButton.Click += new System.EventHandler(this.toolStripHelpButton_Click);
            // 
            // toolStripVideosButton
            // 
            this.toolStripVideosButton.Image = ((System.Drawing.Image)(resources.GetObject(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[9054])));
            this.toolStripVideosButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripVideosButton.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[9088];
            this.toolStripVideosButton.Size = new System.Drawing.Size(62, 40);
            this.toolStripVideosButton.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8000];
            this.toolStripVideosButton.Click += new System.EventHandler(this.toolStripVideos_Click);
            // 
            // toolStripUpdate
            // 
            this.toolStripUpdate.Image = ((System.Drawing.Image)(resources.GetObject(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[9194])));
            this.toolStripUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripUpdate.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[9226];
            this.toolStripUpdate.Size = new System.Drawing.Size(60, 40);
            this.toolStripUpdate.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8072];
            this.toolStripUpdate.ToolTipText = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[8086];
            this.toolStripUpdate.Click += new System.EventHandler(this.toolStripUpdate_Click);
            // 
            // DescriptionKeySetReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(845, 583);
            this.Controls.Add(this.ultraPanel1);
            this.Controls.Add(this.OkButtonBox);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[10312])));
            this.Name = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[15606];
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = TELBEZO.CIM.SurveyTemplateManager.Schema.Strings.ConstantStrings[10380];
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OptionsForm_FormClosed);
            this.Load += new System.EventHandler(this.ReportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expandableGroup1)).EndInit();
            this.expandableGroup1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AddedDescKeysGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraControlContainerEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraGridBagLayoutManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expGroupBoxModifiedDescKeys)).EndInit();
            this.expGroupBoxModifiedDescKeys.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ModifiedDescKeysGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OkButtonBox)).EndInit();
            this.OkButtonBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expGroupBoxDeletedDescKeys)).EndInit();
            this.expGroupBoxDeletedDescKeys.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DeletedDescKeysGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expGroupBoxUnchangedDescKeys)).EndInit();
            this.expGroupBoxUnchangedDescKeys.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UnchangedDescKeysGrid)).EndInit();
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).EndInit();
            this.ultraExpandableGroupBox1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UltraGrid1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
