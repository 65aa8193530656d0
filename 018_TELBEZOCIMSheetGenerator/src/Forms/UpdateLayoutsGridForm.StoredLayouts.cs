/*
 * Event handlers for an AutoCAD WinForms dialog. The user picks border and sheet blocks, edits a
 * template path, chooses an Excel file and matches stored layouts to site polylines in a grid.
 * Most handlers wrap a single ControlsHelpers or SheetGenerator call in try/catch and send any
 * failure to Common.ShowException with a message specific to that action. The main path is the
 * tab-selecting handler. It gathers site borders and stored layouts, then fills dataGridView1 and
 * cancels the tab change when either is missing. The storedLayouts field it assigns is also read
 * by UpdateLayoutComboBoxEditingControl, which decides per row whether the rename check box can be
 * used.
 */
using System;
using Exception = System.Exception;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.SheetGenerator.Classes;


namespace TELBEZO.CIM.SheetGenerator.Forms
{
    public partial class UpdateLayoutsGridForm : Form, ISheetGeneratorForm
    {
        #region Events

        /// <summary>
        /// Loads a block from a file into the template border block list; the true flag is passed
        /// through to the helper unchanged.
        /// </summary>
        private void OnButtonAddStartSheet(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.AddBlockFromFile(this, this.cbTemplateBorderBlockList, true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, StaticText.ERR_CH_SHEET_TEMPLATE_BLOCK, this);
            }
        }

        /// <summary>
        /// Lets the user pick a block into the end-sheet combo; any failure is reported with the
        /// sheet-template error instead of escaping the click handler.
        /// </summary>
        private void OnButtonAddEndSheet(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectBlock(this, this.cboEndSheets, true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, StaticText.ERR_CH_SHEET_TEMPLATE_BLOCK, this);
            }
        }

        /// <summary>
        /// Loads a block from a file into the master border block list, which OnButtonGetBlocks
        /// later reads by its text.
        /// </summary>
        private void OnButtonAddMatchLine(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.AddBlockFromFile(this, this.cbMasterBorderBlockList, true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, StaticText.ERR_CH_SHEET_TEMPLATE_BLOCK, this);
            }
        }

        /// <summary>
        /// Resolves the block named in the master border combo, then fills the attribute and
        /// block-instance combos from it. Both lookups use the definition's DisplayName rather than
        /// the combo text. Any exception, including one from a name that resolves to nothing
        /// usable, ends as the get-blocks error.
        /// </summary>
        private void OnButtonGetBlocks(object sender, EventArgs e)
        {
            try
            {
                AutoCADBlockDefinition masterBlock = SheetGenerator.GetBlockDefinition(this.Document.Database, this.cbMasterBorderBlockList.Text);
                List<string> lstAttributeNames = SheetGenerator.GetAcadBlockAttributeNames(this.Document, masterBlock.DisplayName);

                ControlsHelpers.SetComboboxItems(this.cbAttributeList, lstAttributeNames, true);
                // The third argument is passed as null, so no extra filter value is supplied to
                // the instance-name lookup.
                ControlsHelpers.SetComboboxItems(this.cbBlockInstanceList, SheetGenerator.GetAcadBlockInstanceBlockNames(this.Document, masterBlock.DisplayName, null), true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, StaticText.ERR_GET_BLOCKS, this);
            }
        }

        private void OnButtonAddStartSheetCreate(object sender, EventArgs e)
        {
            try
            {
                // Same helper as the end-sheet button but targets the start-sheet combo and passes
                // false instead of true.
                ControlsHelpers.SelectBlock(this, this.cboStartSheets, false);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, StaticText.ERR_CH_SHEET_TEMPLATE_BLOCK, this);
            }
        }

        private void OnButtonAddEndSheetCreate(object sender, EventArgs e)
        {
            try
            {
                // Builds a block definition from the drawing and hands the helper all three sheet
                // combos; here the start-sheet combo comes first in the list.
                ControlsHelpers.CreateBlockDefinitionFromDrawing(this, new List<ComboBox> { this.cboStartSheets, this.cboEndSheets, this.cboAlignment }, true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, StaticText.ERR_CH_SHEET_TEMPLATE_BLOCK, this);
            }
        }

        private void OnButtonAddMatchLineCreate(object sender, EventArgs e)
        {
            try
            {
                // Same call as the end-sheet create handler, but the combo list starts with the
                // end-sheet combo, so only the order differs.
                ControlsHelpers.CreateBlockDefinitionFromDrawing(this, new List<ComboBox> { this.cboEndSheets, this.cboAlignment, this.cboStartSheets }, true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, StaticText.ERR_CH_SHEET_TEMPLATE_BLOCK, this);
            }
        }
        
        private void OnTemplateEditButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The editor opens modally, centred over this form, and starts from the path
                // currently shown in label2.
                TemplateEditorForm formTemplate = new TemplateEditorForm(useAlternateSettingsBehavior: true);
                formTemplate.SetTemplatePath(label2.Text);
                formTemplate.StartPosition = FormStartPosition.CenterParent;
                if (formTemplate.ShowDialog(this) == DialogResult.OK)
                {
                    // label2 is replaced only on OK, so cancelling the editor leaves the previous
                    // template path in place.
                    label2.Text = formTemplate.GetTemplate();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, StaticText.ERR_TEMPLATE_EDITOR, this);
            }
        }

        private void OnRefreshButtonClick(object sender, EventArgs e)
        {
            // Unlike the other handlers this has no try/catch, so an exception from
            // RefreshSheetList is not turned into a message here.
            this.RefreshSheetList();
        }

        private void BrowseFilesClick(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                // Restricts the picker to .xls and .xlsx; RefreshExcelData runs only when a file
                // was confirmed.
                ofd.Filter = @"Excel Files (*.xls;*.xlsx)|*.xls;*.xlsx";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    RefreshExcelData(ofd.FileName);
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, StaticText.ERR_SELECT_EXCEL, this);
            }
        }

        private void OnTabControlSelecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                // Only moving to the third tab (index 2) does any work; switching to other tabs
                // passes through untouched.
                if (e.TabPageIndex == 2)
                {
                    SiteSettings pilotSiteSettings;
                    // Returns the update settings and, through the out parameter, the pilot site
                    // settings; both feed the border search below.
                    UpdateSiteLayoutsSettings uLS = this.GetSiteLayoutsSettings(out pilotSiteSettings);

                    // Site borders in the drawing; an empty list cancels the tab switch with the
                    // missing-borders error.
                    List<SheetGeneratorSitePolyline> ocStsLst = SheetGenerator.GetSiteBorders(this.Document.Database, pilotSiteSettings, uLS, this.GetSessionSheetGeneratorSettings(), true);
                    if(ocStsLst.Count > 0)
                    { 
                        // Layouts come from the drawing itself when each layout has its own file,
                        // otherwise from the sheet set file.
                        if (pilotSiteSettings.LayoutStorageMode == SheetStorageMode.OneFilePerLayout)
                        {
                            // Stored in the field because UpdateLayoutComboBoxEditingControl uses
                            // its Count when deciding whether a rename check box is editable.
                            this.storedLayouts = SiteLayouts.GetStoredDrawingProjectLayouts(this.Document.Database, pilotSiteSettings.PlanPrintAreaBlockName, pilotSiteSettings.PlanViewshapeLayer, this.GetSessionSheetGeneratorSettings());
                            if (this.storedLayouts.Count > 0)
                            {
                                try
                                {
                                    //Clear data out of the table
                                    this.dataGridView1.Rows.Clear();
                                    this.LayoutSitePolylineComboBoxColumn.Items.Clear();
                                    this.LayoutNameComboBoxColumn.Items.Clear();
                                    // In this mode the layout name is shown as a combo box and the
                                    // plain text column is hidden.
                                    this.LayoutNameComboBoxColumn.Visible = true;
                                    this.LayoutNameTextColumn.Visible = false;

                                    // Adds one empty row per stored layout. As a result row i
                                    // corresponds to combo item i, which the filling loop below
                                    // relies on.
                                    foreach (AutoCADLayout layout in this.storedLayouts)
                                    {
                                        this.LayoutNameComboBoxColumn.Items.Add(layout.CurrentTabName);
                                        this.dataGridView1.Rows.Add();
                                    }

                                    //Populate sts items in table
                                    foreach (SheetGeneratorSitePolyline stsSitePolyline in ocStsLst)
                                    {
                                        this.LayoutSitePolylineComboBoxColumn.Items.Add(stsSitePolyline.GetShapeLabel());
                                    }

                                    // count is the zero-based item index before the increment and
                                    // the one-based row number after it. For example, the first
                                    // row gets item 0 and row number 1.
                                    int count = 0;
                                    foreach (DataGridViewRow row in this.dataGridView1.Rows)
                                    {
                                        row.Cells[this.LayoutNameComboBoxColumn.Name].Value = this.LayoutNameComboBoxColumn.Items[count];
                                        //Default value so OnCellValueChanged is not triggered by the combobox 
                                        row.Cells[this.LayoutNameTextColumn.Name].Value = this.LayoutNameComboBoxColumn.Items[count];
                                        
                                        row.Cells[this.LayoutRowTextBoxColumn.Name].Value = ++count; //Counter

                                        //Match data sheets in drawing -> match to site polyline
                                        string layoutName = row.Cells[this.LayoutNameTextColumn.Name].Value.ToString();
                                        // Finds the layout again by tab name; with duplicate tab
                                        // names the first matching layout is used for every such
                                        // row.
                                        AutoCADLayout sheetInfo = this.storedLayouts.FirstOrDefault(x => x.CurrentTabName == layoutName);
                                        if (sheetInfo != null && !String.IsNullOrWhiteSpace(sheetInfo.SheetRange))
                                        {
                                            // A polyline matches when its sheet number, computed
                                            // from its own prefix, equals the layout's SheetRange.
                                            // With several matches the first wins; rows without a
                                            // match keep an empty polyline cell.
                                            SheetGeneratorSitePolyline foundSitePolyline = ocStsLst.Where(x => x.GetSheetNumber(x.SitePolylineLRPrefix) == sheetInfo.SheetRange).FirstOrDefault();
                                            if (foundSitePolyline != null)
                                            {
                                                row.Cells[this.LayoutSitePolylineComboBoxColumn.Name].Value = foundSitePolyline.GetShapeLabel();
                                            }
                                        }
                                    }

                                    // Runs as a separate pass after every row is filled, so each
                                    // row's check box sees final cell values; addSheet true ticks
                                    // every editable box.
                                    foreach (DataGridViewRow row in this.dataGridView1.Rows)
                                    {
                                        this.UpdateLayoutComboBoxEditingControl(row.Index, true);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Common.ShowException(ex, StaticText.ERR_TABLE_SHEETS, this);
                                }
                            }
                            else
                            {
                                Common.ShowError(StaticText.ERR_NO_MATCH_SHEETS_FOUND, true); //No sheet variants
                                // Cancelling keeps the user on the current tab when there are no
                                // stored layouts to match.
                                e.Cancel = true;
                            }
                        }
                        else //Sheetset
                        {
                            // Each tuple pairs a string, shown in the sheet-set name column, with
                            // the layout read from the sheet set file.
                            List<Tuple<string, AutoCADLayout>> sTStLayouts = SiteLayouts.GetStoredSheetSetLayouts(pilotSiteSettings.SheetSetFile, pilotSiteSettings.PlanPrintAreaBlockName, pilotSiteSettings.PlanViewshapeLayer, this.GetSessionSheetGeneratorSettings());
                            if (sTStLayouts.Count > 0)
                            {
                                try
                                {
                                    //Clear data out of the table
                                    this.dataGridView1.Rows.Clear();
                                    this.LayoutSitePolylineComboBoxColumn.Items.Clear();
                                    this.LayoutNameComboBoxColumn.Items.Clear();
                                    // The reverse of the per-file mode: the text column is shown,
                                    // the combo hidden, and the sheet-set name column is filled
                                    // but kept hidden.
                                    this.LayoutNameComboBoxColumn.Visible = false;
                                    this.LayoutNameTextColumn.Visible = true;
                                    this.SheetSetNameTextBoxColumn.Visible = false;

                                    foreach (Tuple<string, AutoCADLayout> sheetSetLayout in sTStLayouts)
                                    {
                                        this.LayoutNameComboBoxColumn.Items.Add(sheetSetLayout.Item2.CurrentTabName);
                                        this.dataGridView1.Rows.Add();
                                    }

                                    //Populate sts items in table
                                    foreach (SheetGeneratorSitePolyline stsSitePolyline in ocStsLst)
                                    {
                                        this.LayoutSitePolylineComboBoxColumn.Items.Add(stsSitePolyline.GetShapeLabel());
                                    }

                                    int count = 0;
                                    foreach (DataGridViewRow row in this.dataGridView1.Rows)
                                    {
                                        row.Cells[this.LayoutNameComboBoxColumn.Name].Value = this.LayoutNameComboBoxColumn.Items[count];
                                        //Default value so OnCellValueChanged is not triggered by the combobox 
                                        row.Cells[this.LayoutNameTextColumn.Name].Value = this.LayoutNameComboBoxColumn.Items[count];

                                        // Rows and tuples share the same index, so the layout is
                                        // taken directly instead of being searched for by name.
                                        var stLayout = sTStLayouts[count];
                                        row.Cells[this.SheetSetNameTextBoxColumn.Name].Value = stLayout.Item1;

                                        row.Cells[this.LayoutRowTextBoxColumn.Name].Value = ++count; //Counter

                                        //Match data sheets in drawing -> match to site polyline
                                        AutoCADLayout sheetInfo = stLayout.Item2;
                                        if (sheetInfo != null && !String.IsNullOrWhiteSpace(sheetInfo.SheetRange))
                                        {
                                            SheetGeneratorSitePolyline foundSitePolyline = ocStsLst.Where(x => x.GetSheetNumber(x.SitePolylineLRPrefix) == sheetInfo.SheetRange).FirstOrDefault();
                                            if (foundSitePolyline != null)
                                            {
                                                row.Cells[this.LayoutSitePolylineComboBoxColumn.Name].Value = foundSitePolyline.GetShapeLabel();
                                            }
                                        }
                                    }

                                    foreach (DataGridViewRow row in this.dataGridView1.Rows)
                                    {
                                        this.UpdateLayoutComboBoxEditingControl(row.Index, true);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Common.ShowException(ex, StaticText.ERR_TABLE_SHEETS, this);
                                }
                            }
                            else
                            {
                                Common.ShowError(StaticText.ERR_NO_MATCH_SHEETS_FOUND, true); //No sheetsets
                                e.Cancel = true;
                            }
                        }
                    }
                    else
                    {
                        Common.ShowError(StaticText.ERR_MISSING_BORDERS_IN_DRAWING, true); //No borders
                        e.Cancel = true;
                    }
                }
            }
            catch
            {
                // Any exception in this handler silently cancels the tab change; only the inner
                // grid-filling blocks show a message.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Sets the rename check box of one row. The box becomes read-only when the polyline cell
        /// or the layout combo cell is empty. It also becomes read-only when the text cell is empty
        /// and the stored layout count is even or the row is not the last one. Otherwise it stays
        /// editable.
        /// </summary>
        private void UpdateLayoutComboBoxEditingControl(int rowIndex, bool addSheet)
        {
            DataGridViewRow row = this.dataGridView1.Rows[rowIndex];
            DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[this.RenameCheckBoxColumn.Name];

            // Example: with 3 stored layouts and an empty text cell, only row index 2, the last
            // row, can stay editable. With 4 stored layouts none can, because 4 % 2 is 0.
            cell.ReadOnly = row.Cells[this.LayoutSitePolylineComboBoxColumn.Name].Value == null ||
                            row.Cells[this.LayoutNameComboBoxColumn.Name].Value == null ||
                            (row.Cells[this.LayoutNameTextColumn.Name].Value == null &&
                             (this.storedLayouts.Count % 2 == 0 || rowIndex != this.dataGridView1.RowCount - 1));

            // A read-only box is always cleared. An editable one is ticked when addSheet is true;
            // otherwise it keeps its current value. Because of the short-circuit, the cell is only
            // read and cast to bool when addSheet is false, so it must then hold a bool.
            cell.Value = !cell.ReadOnly && (addSheet || (bool)row.Cells[this.RenameCheckBoxColumn.Name].Value);
        }

        private void CheckForSheetstoRename(object sender, EventArgs e)
        {
            try
            {
                // Nothing changes, including the OK button state, unless the sheet-set selector
                // reports it can continue.
                if (this.sheetSetSelector.StartingSheetSetContinue())
                {
                    this.btnOK.Enabled = true;
                    // OK is enabled first and then disabled again when deleting existing output is
                    // checked but the starting path folder does not exist.
                    if (this.chkDeleteExisting.Checked && !Directory.Exists(this.txtStartingPath.Text))
                    {
                        // Uses the WPF MessageBox rather than the WinForms one, with the tool
                        // title and an asterisk icon.
                        System.Windows.MessageBox.Show(
                            StaticText.MSG_INVALID_OUTPUT_PATH,
                            StaticText.TOOL_TITLE,
                            System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Asterisk);
                        this.btnOK.Enabled = false;
                    }
                    else
                    {
                        // Lists are refreshed only when the path check passes.
                        this.RefreshListsAll();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, StaticText.ERR_STARTING_SHEETSET, this);
            }
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            //Populate the form
            try
            {
                // Data is loaded before the combo boxes are filled, and the form is repainted
                // afterwards.
                this.RefreshData();
                this.RefreshComboBoxAll();
                this.Refresh();

                // Subscribed only after the initial population, so setting the category combo
                // during loading does not run OnCbChanged.
                this.cbNomenclatureCategory.SelectedIndexChanged += OnCbChanged;
            }
            catch (Exception ex) 
            {
                Common.ShowException(ex, StaticText.ERR_LOADING_FORM, this); 
            }
        }

        private void OnCbChanged(object sender, EventArgs e)
        {
            // Combines the session's site settings with the user settings singleton to keep combo
            // selections in step with the new category.
            this.MaintainComboBoxSelectionsAdded(this.GetSessionSheetGeneratorSettings().SiteSettings, UserSettings.GetInstance().UpdateSiteLayoutsSettings);
        }

        // Save session settings on form close
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // A failure while saving is shown to the user, but the form still closes because
                // e.Cancel is never set.
                UpdateSessionSettingsFromForm();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, StaticText.ERR_SAVING_SETTINGS, this);
            }
        }

        private void OnSelectAllButtonClick(object sender, EventArgs e)
        {
            // The category comes from the sheets combo and the master border name is a fixed
            // constant; this handler has no try/catch.
            string currentFolderCategory = Common.GetCategoryModifiedFromCombo(StaticText.CAT_SHEETS);
            string masterBorderBlockName = StaticText.BORDER_NTX_PILOT_PLAN;
            // The list is reloaded from every block definition in the database, and the fixed
            // block selected, only when this check returns true.
            if (AcadBlockLoader.IsMissingBlockDefinition(this.Document, masterBorderBlockName, currentFolderCategory, true, true))
            {
                ControlsHelpers.SetComboboxItems(this.cbMasterBorderBlockList, 
                    SheetGenerator.GetBlockDefinitions(this.Document.Database, ObjectHostStatus.All).Select(s => s.BlockName).ToList(), false);
                ControlsHelpers.SetComboboxValue(this.cbMasterBorderBlockList, masterBorderBlockName, true);
            }
        }

        /// <summary>
        /// Mirrors the select-all handler but uses a different fixed block name and targets the
        /// template border combo instead of the master one.
        /// </summary>
        private void OnDefaultButtonClick(object sender, EventArgs e)
        {
            string currentFolderCategory = Common.GetCategoryModifiedFromCombo(StaticText.CAT_SHEETS);
            string masterBorderBlockName = StaticText.BORDER_NTA_PILOT;
            // As in the select-all handler, the reload and selection happen only when the check
            // returns true.
            if (AcadBlockLoader.IsMissingBlockDefinition(this.Document, masterBorderBlockName, currentFolderCategory, true, true))
            {
                ControlsHelpers.SetComboboxItems(this.cbTemplateBorderBlockList, 
                    SheetGenerator.GetBlockDefinitions(this.Document.Database, ObjectHostStatus.All).Select(s => s.BlockName).ToList(), false);

                ControlsHelpers.SetComboboxValue(this.cbTemplateBorderBlockList, masterBorderBlockName, true);
            }
        }

        #endregion
    }
}
