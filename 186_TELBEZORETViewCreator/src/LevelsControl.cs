/*
 * Shows the project's levels in an Infragistics grid bound to the level table of a ViewCreatorDS,
 * lets the user edit or add rows, and writes those rows into a Revit document. Initialize must
 * bind the grid before editing, and UpdateProgressBar must supply a progress bar before Create is
 * clicked, because ProcessLevels uses it without a null check. Editing a cell in column 2 sends
 * the text through SharedParameterFunctions and writes the returned name and elevation back into
 * the row. The _isLoading flag makes the cell-update handler ignore events raised by the control's
 * own cell writes and key scrolling. Create walks every row, renames or renumbers existing levels,
 * creates new ones, collects per-row errors into a table that is logged, and raises LevelsModified
 * when anything changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using Infragistics.Win.UltraWinGrid;
using Control = System.Windows.Forms.Control;

namespace TELBEZO.RET.ViewCreator
{
    public class LevelsControl : UserControl, IBaseTabPanel
    {
        #region Members
        /// <summary>
        /// Null until UpdateProgressBar is called; ProcessLevels and the Create button both
        /// dereference it.
        /// </summary>
        private ToolStripProgressBar _progressBar;
        /// <summary>
        /// True while this control writes to grid cells or handles page-scrolling keys, so
        /// AfterCellUpdate returns at once instead of re-validating.
        /// </summary>
        private bool _isLoading;

        private System.ComponentModel.IContainer components;
        private UltraGrid Grid_ProjectLevels;
        private Button Button_Create;
        private Button Button_Cancel;
        private ToolTip ToolTip_Main;
        #endregion

        #region Events
        /// <summary>
        /// Occurs when the panel makes any changes to data that is reflected in the other tabs.
        /// </summary>
        internal event EventHandler LevelsModified;
        #endregion

        #region Constructors
        /// <summary>
        /// ArrangeControls runs after InitializeComponent so the buttons and grid fit the
        /// designer's initial client size.
        /// </summary>
        public LevelsControl()
        {
            DebugTool.LogFunctionCallTime();
            InitializeComponent();
            ArrangeControls();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Band 0 must have at least four columns or the column indexers below throw. ProcessLevels
        /// reads them as element id (0), name (1), number (2) and elevation (3).
        /// </summary>
        public void Initialize(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            if (viewCreatorDS == null)
            {
                throw new ArgumentNullException("viewCreatorDS");
            }

            if (projectDocument == null)
            {
                throw new ArgumentNullException("projectDocument");
            }

            Grid_ProjectLevels.DataSource = viewCreatorDS.Level;
            Grid_ProjectLevels.DataBind();

            //Hide the Level I.D. Column
            Grid_ProjectLevels.DisplayLayout.Bands[0].Columns[0].Hidden = true;
            //Hide the Level Elevation
            Grid_ProjectLevels.DisplayLayout.Bands[0].Columns[3].Hidden = true;
            //Sort this column
            Grid_ProjectLevels.DisplayLayout.Bands[0].Columns[3].SortIndicator = SortIndicator.Ascending;

            // Layout is re-applied after binding because the bound grid is shown from here on.
            ArrangeControls();
        }

        public void UpdateProgressBar(ToolStripProgressBar tsProgressBar)
        {
            if (tsProgressBar == null)
            {
                throw new ArgumentNullException("tsProgressBar");
            }

            // Only the reference is kept; the caller still owns the bar, and Create toggles its
            // visibility.
            _progressBar = tsProgressBar;
        }

        /// <summary>
        /// Handles a finished edit of a column-2 cell and leaves other columns alone. Blank text is
        /// ignored, which also stops the re-entry caused by clearing the cell below.
        /// </summary>
        private void Grid_ProjectLevels_AfterCellUpdate(Document doc, UltraGridCell cell)
        {
            //Return if Methods calls below are triggering a recursive event.
            if (_isLoading)
            {
                return;
            }

            if (cell == null)
            {
                throw new ArgumentNullException("cell");
            }

            if (cell.Column.Index != 2)
            {
                return;
            }

            string levelName = cell.Text;
            if (string.IsNullOrWhiteSpace(levelName))
            {
                return;
            }

            //Get the ID of the TELBEZO shared parameter 'Level Number'
            Parameter telbezoLevelNumberParam = SharedParameterFunctions.GetTelbezoLevelNumberParameter(doc);

            string validLevelName = string.Empty;
            double? levelElevation = null;
            bool levelWasAlteredBySystem = false;
            // Returns a corrected name, the level's elevation, and whether the document renamed
            // the level itself.
            SharedParameterFunctions.ValidateAndUpdateLevelCreatorGridRow(doc, levelName, telbezoLevelNumberParam, out validLevelName, out levelElevation, out levelWasAlteredBySystem);

            if (levelWasAlteredBySystem)
            {
                TaskDialog.Show("Name Changed", "The Revit naming convention requires level names to remain unique.  This level has been renamed and any existing views that were named relative to this level have also be renamed to remain unique.");
                // Clearing the cell raises AfterCellUpdate again; that call returns at the
                // blank-text check, not through _isLoading.
                cell.Value = string.Empty;
                return;
            }

            //Update the elevation fields
            if (!string.IsNullOrWhiteSpace(validLevelName) && levelElevation.HasValue)
            {
                // The finally block resets the flag even if a cell write throws; otherwise every
                // later edit would be ignored.
                try
                {
                    _isLoading = true;
                    cell.Value = validLevelName;
                    cell.Row.Cells[3].Value = levelElevation.Value;
                    // Resetting and then setting the indicator again re-applies the ascending sort
                    // on the hidden elevation column, so the row takes its place by the new
                    // elevation.
                    cell.Row.Cells[3].Column.ResetSortIndicator();
                    cell.Row.Cells[3].Column.SortIndicator = SortIndicator.Ascending;
                }
                finally
                {
                    _isLoading = false;
                }
            }
        }

        /// <summary>
        /// Requires UpdateProgressBar to have been called. The bar's maximum is the row count, and
        /// each row adds one step whether it succeeds or fails, so the bar ends full.
        /// </summary>
        private void ProcessLevels(Document projectDocument)
        {
            if (projectDocument == null)
            {
                throw new ArgumentNullException("projectDocument");
            }

            _progressBar.Maximum = ((UltraGridBase)this.Grid_ProjectLevels).Rows.Count;

            var levelsCreated = 0;
            var levelsModified = 0;

            //Create the dataset that will hold the errors for the Level creation process
            ViewCreatorDS.LevelCreationErrorDataTable levelCreationErrorDataTable = new ViewCreatorDS.LevelCreationErrorDataTable();

            foreach (UltraGridRow row in Grid_ProjectLevels.Rows)
            {
                var systemName = row.Cells[1].Text;
                var systemNumber = row.Cells[2].Text;
                var systemElevation = row.Cells[3].Text;

                // Any exception for a row is recorded with that row's name, number and message,
                // and the loop goes on to the next row.
                try
                {
                    // Looks up the Revit level by the id in column 0. A null result means the row
                    // describes a level that does not exist yet.
                    var revitLevel = row.GetElementFromRow<Level>(0, doc: projectDocument) as Level;

                    if (revitLevel != null)
                    {
                        var levelWasModified = false;

                        // Equals is an ordinal, case-sensitive comparison, so a change of case
                        // alone also renames the level.
                        if (!revitLevel.Name.Equals(systemName))
                        {
                            //The level name has changed
                            var parameter = revitLevel.get_Parameter(BuiltInParameter.DATUM_TEXT);

                            if (parameter != null)
                            {
                                SharedParameterFunctions.SetParameterValue(parameter, systemName, false, projectDocument, "LevelsControl::ProcessLevels");
                                levelWasModified = true;
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(systemNumber))
                        {
                            //Update 'Level Number' field if altered
                            var parameter = revitLevel.LookupParameter("Level Number");
                            // The number is compared as the parameter's text, as it is read
                            // elsewhere; an empty parameter counts as changed.
                            if (parameter != null && !systemNumber.Equals(parameter.AsString()))
                            {
                                SharedParameterFunctions.SetParameterValue(parameter, systemNumber, true, projectDocument, "LevelsControl::ProcessLevels");
                                levelWasModified = true;
                            }
                        }

                        // A level counts once even when both its name and its number changed.
                        if (levelWasModified)
                        {
                            levelsModified++;
                        }
                    }
                    else
                    {
                        //Create the Level
                        if (string.IsNullOrWhiteSpace(systemName) && string.IsNullOrWhiteSpace(systemNumber))
                        {
                            //Can't create a new level because both systemName and systemNumber are null.
                            throw new Exception("Level not created in Revit because the Level Name and Level Number cells were empty.");
                        }
                        else if (string.IsNullOrWhiteSpace(systemName))
                        {
                            //Can't create a new level because systemName is null.
                            throw new Exception("Level not created in Revit because the Level Name cell was empty.");
                        }
                        else if (string.IsNullOrWhiteSpace(systemNumber))
                        {
                            //Can't create a new level because systemNumber is null.
                            throw new Exception("Level not created in Revit because the Level Number cell was empty.");
                        }
                        else
                        {
                            // TryParse overwrites the placeholder. A level is created only when
                            // column 0 is blank and the elevation text parses. Otherwise, for
                            // example with elevation "abc" or a stale id in column 0, the row is
                            // skipped with no error row and no count.
                            var newElevation = double.MinValue;
                            if (string.IsNullOrWhiteSpace(row.Cells[0].Text) && !string.IsNullOrWhiteSpace(systemElevation) && double.TryParse(systemElevation, out newElevation))
                            {
                                var newComments = string.Format("Created by {0}", systemName);
                                Level newLevel = LevelFunctions.CreateNewLevel(systemName, newElevation, newComments, projectDocument);
                                // Writing the new element id back means a second Create updates
                                // this level instead of creating a duplicate.
                                row.Cells[0].Value = newLevel.Id.IntegerValue;

                                levelsCreated++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    levelCreationErrorDataTable.AddLevelCreationErrorRow(systemName, systemNumber, ex.Message);
                }

                _progressBar.Increment(1);
            }

            // The event is raised with a null sender. Example: three rows, one renamed and one
            // failing, gives levelsModified = 1, so the event fires.
            if (LevelsModified != null)
            {
                if (levelsCreated > 0 || levelsModified > 0)
                {
                    this.LevelsModified(null, EventArgs.Empty);
                }
            }

            // Logs both counts and the error table, including errors from rows that were skipped.
            Common.LogGridView(this, "Levels Created: {0}\nLevels Updated: {1}", levelsCreated, levelsModified, levelCreationErrorDataTable);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Resolves the current Revit document for each edit and reports any exception from
        /// validation instead of letting it reach the grid.
        /// </summary>
        private void Grid_ProjectLevels_AfterCellUpdate(object sender, CellEventArgs e)
        {
            try
            {
                Grid_ProjectLevels_AfterCellUpdate(Common.GetRevitDocument(), e.Cell);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error Setting Level", this);
            }
        }

        /// <summary>
        /// Disables the main form's controls and shows a wait cursor during processing. The finally
        /// block restores both and hides the bar even when the catch returns early.
        /// </summary>
        private void Button_Create_Click(object sender, EventArgs e)
        {
            try
            {
                MainForm.GetInstanceReference().SetControlsEnabledStatus(false);
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                _progressBar.Visible = true;
                ProcessLevels(Common.GetRevitDocument());
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error Creating Levels", this);
                return;
            }
            finally
            {
                _progressBar.Visible = false;
                Cursor.Current = Cursors.Default;
                Cursor.Show();
                MainForm.GetInstanceReference().SetControlsEnabledStatus(true);
            }
        }

        /// <summary>
        /// Adds a new row to band 0, makes its name cell (index 1) active, and enters edit mode so
        /// typing goes straight into that cell.
        /// </summary>
        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            try
            {
                UltraGridRow row = Grid_ProjectLevels.DisplayLayout.Bands[0].AddNew();
                Grid_ProjectLevels.ActiveCell = row.Cells[1];
                Grid_ProjectLevels.PerformAction(UltraGridAction.EnterEditMode);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error Adding Level Row", this);
            }
        }

        /// <summary>
        /// Sets _isLoading while scrolling so any cell updates it raises are not validated.
        /// Exceptions are discarded, and the flag is always cleared.
        /// </summary>
        private void Grid_ProjectLevels_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                _isLoading = true;
                UltraGridFunctions.HandlePageScrolling(Grid_ProjectLevels, e);
            }
            catch
            {
                //do nothing
            }
            finally
            {
                _isLoading = false;
            }
        }

        /// <summary>
        /// Places Cancel at the bottom left, Create at the bottom right, and lets the grid fill the
        /// space above them. Example: a client of 860×464 with 23-pixel buttons gives Cancel top
        /// 464−23−6 = 435 and a grid of 848×423. Exceptions are ignored.
        /// </summary>
        private void ArrangeControls()
        {
            int gutter = 6;

            try
            {
                //Move the buttons
                Button_Cancel.Location = new System.Drawing.Point(gutter, this.ClientSize.Height - Button_Cancel.Height - gutter);
                Button_Create.Location = new System.Drawing.Point(this.ClientSize.Width - Button_Create.Width - gutter, Button_Cancel.Top);
                Grid_ProjectLevels.Location = new System.Drawing.Point(gutter, gutter);
                Grid_ProjectLevels.Size = new System.Drawing.Size(this.ClientSize.Width - ((Control)Grid_ProjectLevels).Left - gutter, Button_Cancel.Top - ((Control)Grid_ProjectLevels).Top - gutter);
            }
            catch
            {
                //Do nothing
            }
        }

        /// <summary>
        /// Wired to the control's own Resize event, not the grid's, so layout follows the panel's
        /// size.
        /// </summary>
        private void UI_UltraGrid_Resize(object sender, EventArgs e)
        {
            ArrangeControls();
        }

        /// <summary>
        /// When the mouse is released over the header of column 2, that column's SortComparer is
        /// set to LevelCustomComparer. Releases anywhere else leave sorting unchanged, because
        /// GetAncestor then yields null.
        /// </summary>
        private void Grid_ProjectLevels_MouseUp(object sender, MouseEventArgs e)
        {
            var grid = (UltraGrid)sender;
            HeaderUIElement headerUIElement = (HeaderUIElement)grid.DisplayLayout.UIElement.LastElementEntered.GetAncestor(typeof(HeaderUIElement));
            if (headerUIElement != null)
            {
                if (headerUIElement.Header.Column.Index == 2)
                {
                    Grid_ProjectLevels.DisplayLayout.Bands[0].Columns[2].SortComparer = new LevelCustomComparer();
                }
            }
        }

        #endregion

        #region Supporting Methods
        /// <summary>
        /// Disposes the designer container, which owns the tooltip, then the base control's
        /// children.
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
        /// The grid allows a fixed add-row on top, deletion and multi-column header sorting, and
        /// has the AfterCellUpdate, KeyDown and MouseUp handlers attached. The buttons' Click
        /// handlers and the panel's Resize handler are attached as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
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
            this.Grid_ProjectLevels = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.Button_Create = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.ToolTip_Main = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.Grid_ProjectLevels)).BeginInit();
            this.SuspendLayout();
            //
            // Grid_ProjectLevels
            //
            this.Grid_ProjectLevels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.Grid_ProjectLevels.DisplayLayout.Appearance = appearance1;
            this.Grid_ProjectLevels.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeaderLines = 2;
            ultraGridBand1.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            ultraGridBand1.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.None;
            this.Grid_ProjectLevels.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.Grid_ProjectLevels.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.Grid_ProjectLevels.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.Grid_ProjectLevels.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.Grid_ProjectLevels.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.Grid_ProjectLevels.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.Grid_ProjectLevels.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.Grid_ProjectLevels.DisplayLayout.MaxColScrollRegions = 1;
            this.Grid_ProjectLevels.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Grid_ProjectLevels.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.Grid_ProjectLevels.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.Grid_ProjectLevels.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            this.Grid_ProjectLevels.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.Grid_ProjectLevels.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.Grid_ProjectLevels.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.Grid_ProjectLevels.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.Grid_ProjectLevels.DisplayLayout.Override.CellAppearance = appearance8;
            this.Grid_ProjectLevels.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.Grid_ProjectLevels.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.Grid_ProjectLevels.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.Grid_ProjectLevels.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.Grid_ProjectLevels.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.Grid_ProjectLevels.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.Grid_ProjectLevels.DisplayLayout.Override.RowAppearance = appearance11;
            this.Grid_ProjectLevels.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Grid_ProjectLevels.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.Grid_ProjectLevels.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.Grid_ProjectLevels.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.Grid_ProjectLevels.DisplayLayout.UseFixedHeaders = true;
            this.Grid_ProjectLevels.Location = new System.Drawing.Point(6, 6);
            this.Grid_ProjectLevels.Name = "Grid_ProjectLevels";
            this.Grid_ProjectLevels.Size = new System.Drawing.Size(848, 420);
            this.Grid_ProjectLevels.TabIndex = 0;
            this.Grid_ProjectLevels.Text = "Grid_ProjectLevels";
            this.Grid_ProjectLevels.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Grid_ProjectLevels_AfterCellUpdate);
            this.Grid_ProjectLevels.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Grid_ProjectLevels_KeyDown);
            this.Grid_ProjectLevels.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Grid_ProjectLevels_MouseUp);
            //
            // Button_Create
            //
            this.Button_Create.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Create.Location = new System.Drawing.Point(717, 432);
            this.Button_Create.Name = "Button_Create";
            this.Button_Create.Size = new System.Drawing.Size(137, 23);
            this.Button_Create.TabIndex = 1;
            this.Button_Create.Text = "Create/Update Levels";
            this.ToolTip_Main.SetToolTip(this.Button_Create, "Creates new levels and updates existing levels in the project.");
            this.Button_Create.UseVisualStyleBackColor = true;
            this.Button_Create.Click += new System.EventHandler(this.Button_Create_Click);
            //
            // Button_Cancel
            //
            this.Button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Button_Cancel.Location = new System.Drawing.Point(6, 432);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Button_Cancel.TabIndex = 2;
            this.Button_Cancel.Text = "Add Level";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.Button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            //
            // LevelsControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_Create);
            this.Controls.Add(this.Grid_ProjectLevels);
            this.Name = "LevelsControl";
            this.Size = new System.Drawing.Size(860, 464);
            this.Resize += new System.EventHandler(this.UI_UltraGrid_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.Grid_ProjectLevels)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
