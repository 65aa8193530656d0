/*
 * Fills the comparison panel of the update-drawing-layers form. Each of the seven result grids is
 * unbound, then rebound to its comparison table, and its collapsible group box is titled with that
 * table's row count and expanded only when it has rows. The matched and changed grids are checked
 * against the standard's layers through ValidateGridLayers, and the combined result picks the pass
 * or fail status message at the end. The rename and mapped grids also get three unbound columns: a
 * Select checkbox, a drop-down of replacement layer names and an Update button. These columns are
 * created only when missing and stay on the grid across calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace TELBEZO.CIM.LayerBoss
{
    internal partial class UpdateDrawingLayersForm : Form
    {
        /// <summary>
        /// matchedLayers must not be null, because its Rows are read for the header and for
        /// building the replacement choices. Every other table except standardLayers may be null,
        /// which leaves its group collapsed and captioned with a count of 0. standardName drives
        /// both validation and the list of standard layer names offered as replacements.
        /// </summary>
        internal void ShowComparisonResults(string standardName, bool refresh, DataTable standardLayers, DataTable matchedLayers, DataTable missingLayers = null, DataTable changedLayers = null, DataTable extraLayers = null, DataTable unusedLayers = null, DataTable renameLayers = null, DataTable mappedLayers = null)
        {
            // All seven grids are unbound first, so a grid whose table is null or skipped below
            // shows nothing rather than the rows from the previous call.
            matchedGrid.DataSource = null;
            changedGrid.DataSource = null;
            unusedGrid.DataSource = null;
            extraGrid.DataSource = null;
            missingGrid.DataSource = null;
            renameGrid.DataSource = null;
            mappedGrid.DataSource = null;
            // Every entry of gridChangeFlags is cleared in place, so the list keeps its length
            // while each flag starts false for the new results.
            for (int index = 0; index < gridChangeFlags.Count; index++)
            {
                gridChangeFlags[index] = false;
            }

            // Each group caption comes from a message template formatted with a row count. For
            // example, 12 matched rows are passed as the single format argument.
            string headerText = string.Format(Common.Messages[Common.MatchedLayersText], matchedLayers.Rows.Count);
            matchedGroupBox.Text = headerText;
            this.matchedGrid.DataSource = matchedLayers;
            // Validation runs after binding, because ValidateGridLayers is given the grid rather
            // than the table.
            bool isValid = this.ValidateGridLayers(standardName, standardLayers, matchedGrid);
            if (matchedLayers.Rows.Count > 0)
            {
                matchedGroupBox.Expanded = true;
            }
            else
            {
                matchedGroupBox.Expanded = false;
            }
            // rowCount is reused for every group caption below. Each branch must set it before its
            // caption is formatted, or the caption shows the previous group's count.
            int rowCount = 0;

            if (changedLayers != null)
            {
                this.changedGrid.DataSource = changedLayers;
                // The non-short-circuit &= still runs ValidateGridLayers on the changed grid when
                // the matched grid has already failed, and isValid ends true only if both pass.
                isValid &= this.ValidateGridLayers(standardName, standardLayers, changedGrid);
                if (changedLayers.Rows.Count > 0)
                {
                    changedGroupBox.Expanded = true;
                }
                // Together with the check above, this sets Expanded to whether the table has any
                // rows.
                if (changedLayers.Rows.Count == 0)
                {
                    changedGroupBox.Expanded = false;
                }
                rowCount = changedLayers.Rows.Count;
            }
            else
            {
                changedGroupBox.Expanded = false;
            }
            // When changedLayers is null, rowCount still holds its initial 0, so no reset is
            // needed here, unlike the later groups.
            string groupText = string.Format(Common.Messages[Common.ChangedLayersText], rowCount);
            changedGroupBox.Text = groupText;

            if (extraLayers != null)
            {
                this.extraGrid.DataSource = extraLayers;
                if (extraLayers.Rows.Count > 0)
                {
                    extraGroupBox.Expanded = true;
                }
                rowCount = extraLayers.Rows.Count;
                if (rowCount == 0)
                {
                    extraGroupBox.Expanded = false;
                }
            }
            else
            {
                extraGroupBox.Expanded = false;
                // Resetting is needed here because rowCount may still hold the changed count. With
                // 3 changed rows and a null extra table, the extra caption would otherwise read 3.
                rowCount = 0;
            }

            groupText = string.Format(Common.Messages[Common.ExtraLayersText], rowCount);

            extraGroupBox.Text = groupText;
            if (renameLayers != null)
            {
                this.renameGrid.DataSource = renameLayers;
                // The captions are set only when the Select column already exists, which is from
                // the second call onward, once the grid keeps its added columns. The group is
                // expanded here when it has rows.
                if (renameLayers.Rows.Count > 0 && this.renameGrid.DisplayLayout.Rows.Count > 0)
                {
                    if (this.renameGrid.DisplayLayout.Bands[0].Columns.Exists("Select"))
                    {
                        this.renameGrid.DisplayLayout.Bands[0].Columns["Layer"].Header.Caption = Common.Messages[Common.LayerCaption];
                        this.renameGrid.DisplayLayout.Bands[0].Columns["Description"].Header.Caption = Common.Messages[Common.DescriptionCaption];
                        this.renameGrid.DisplayLayout.Bands[0].Columns["Color"].Header.Caption = Common.Messages[Common.ColorCaption];
                        this.renameGrid.DisplayLayout.Bands[0].Columns["Linetype"].Header.Caption = Common.Messages[Common.LinetypeCaption];
                        this.renameGrid.DisplayLayout.Bands[0].Columns["Transparency"].Header.Caption = Common.Messages[Common.TransparencyCaption];
                        this.renameGrid.DisplayLayout.Bands[0].Columns["Lock"].Header.Caption = Common.Messages[Common.LockCaption];
                        this.renameGrid.DisplayLayout.Bands[0].Columns["PlotStyle"].Header.Caption = Common.Messages[Common.PlotStyleCaption];
                        this.renameGrid.DisplayLayout.Bands[0].Columns["Print"].Header.Caption = Common.Messages[Common.PrintCaption];
                        this.renameGrid.DisplayLayout.Bands[0].Columns["New"].Header.Caption = Common.Messages[Common.NewCaption];
                        this.renameGrid.DisplayLayout.Bands[0].Columns["Note"].Header.Caption = Common.Messages[Common.NoteCaption];
                        if (this.renameGrid.DisplayLayout.Bands[0].Columns.Exists("CAD Logging"))
                        {
                            this.renameGrid.DisplayLayout.Bands[0].Columns["CAD Logging"].Header.Caption = Common.Messages[Common.CadLoggingCaption];
                        }

                        this.renameGrid.DisplayLayout.Bands[0].Columns["CAD Status"].Header.Caption = Common.Messages[Common.CadStatusCaption];
                    }
                    renameGroupBox.Expanded = true;
                }
                // An empty rename table keeps its group collapsed, because the block above expands
                // it only when there are rows.
                rowCount = renameLayers.Rows.Count;
                if (rowCount == 0)
                {
                    renameGroupBox.Expanded = false;
                }
                List<string> layerChoices;
                // The Select checkbox column is unbound and is created only on the first call.
                // VisiblePosition 0 puts it before every bound column.
                if (!this.renameGrid.DisplayLayout.Bands[0].Columns.Exists("Select"))
                {
                    var addColumn = this.renameGrid.DisplayLayout.Bands[0].Columns.Add("Select");
                    addColumn.Header.Caption = "Select";
                    addColumn.DataType = typeof(Boolean);
                    this.renameGrid.DisplayLayout.Bands[0].Columns[addColumn.Key].Header.VisiblePosition = 0;
                    this.renameGrid.DisplayLayout.Bands[0].Columns[addColumn.Key].Style = ColumnStyle.CheckBox;
                    this.renameGrid.DisplayLayout.Bands[0].Columns[addColumn.Key].CellClickAction = CellClickAction.CellSelect;
                    this.renameGrid.DisplayLayout.Bands[0].Columns[addColumn.Key].CellActivation = Activation.AllowEdit;
                    this.renameGrid.DisplayLayout.Bands[0].Columns[addColumn.Key].DefaultCellValue = true;
                }
                // DefaultCellValue covers only rows added later, so each row already bound is
                // ticked here explicitly on every call.
                foreach (UltraGridRow gridRow in renameGrid.Rows)
                {
                    gridRow.Cells[this.renameGrid.DisplayLayout.Bands[0].Columns["Select"].Index].Value = true;
                }
                this.renameGrid.DisplayLayout.Bands[0].Columns["Select"].Header.Caption = "Select";
                // The replacement choices are the standard's layer names plus any matched name not
                // already listed. For example, standard names {A, B, C} and matched {C, D} give
                // {A, B, C, D}. Removing extra {B} and rename {D} then leaves {A, C}.
                layerChoices = DrawingDetails.GetStandardLayerNames(standardName);
                foreach (DataRow layerRow in matchedLayers.Rows)
                {
                    if (!layerChoices.Contains(layerRow.ItemArray[0].ToString()))
                    {
                        layerChoices.Add(layerRow.ItemArray[0].ToString());
                    }
                }
                // Choices drop every name already listed as extra, to-rename or mapped, so a layer
                // can't be offered as its own replacement. A null extra or mapped table is skipped.
                if (extraLayers != null)
                foreach (DataRow layerRow in extraLayers.Rows)
                {
                    if (layerChoices.Contains(layerRow.ItemArray[0].ToString()))
                    {
                        layerChoices.Remove(layerRow.ItemArray[0].ToString());
                    }
                }
                foreach (DataRow layerRow in renameLayers.Rows)
                {
                    if (layerChoices.Contains(layerRow.ItemArray[0].ToString()))
                    {
                        layerChoices.Remove(layerRow.ItemArray[0].ToString());
                    }
                }
                if (mappedLayers != null)
                foreach (DataRow layerRow in mappedLayers.Rows)
                {
                    if (layerChoices.Contains(layerRow.ItemArray[0].ToString()))
                    {
                        layerChoices.Remove(layerRow.ItemArray[0].ToString());
                    }
                }
                // The drop-down's ValueList is filled only when the column is first created. On
                // later calls the existing list is kept, and only the cell values below are reset.
                if (!renameGrid.DisplayLayout.Bands[0].Columns.Exists("Color Selection"))
                {
                    var addColumn1 = this.renameGrid.DisplayLayout.Bands[0].Columns.Add("Color Selection");
                    addColumn1.Header.Caption = "Apply";
                    addColumn1.Header.VisiblePosition = 1;
                    ValueList vList = new ValueList();
                    foreach (string layerName in layerChoices)
                    {
                        vList.ValueListItems.Add(layerName);
                    }
                    // Ascending sort orders only what the drop-down displays. The layerChoices
                    // list itself stays in the order it was built.
                    vList.SortStyle = ValueListSortStyle.Ascending;
                    addColumn1.Style = ColumnStyle.DropDownList;
                    addColumn1.ValueList = vList;
                    addColumn1.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                    this.renameGrid.DisplayLayout.Bands[0].Columns[addColumn1.Key].CellClickAction = CellClickAction.CellSelect;
                    this.renameGrid.DisplayLayout.Bands[0].Columns[addColumn1.Key].CellActivation = Activation.Disabled;
                }
                // Each row's drop-down starts at layerChoices[0] in list order, which need not be
                // the first entry shown. With choices {C, A}, every cell is set to C while the
                // sorted list shows A first. Row activation is NoEdit, which overrides the
                // column's Disabled setting for these cells.
                foreach (UltraGridRow gridRow in renameGrid.Rows)
                {
                    gridRow.Cells[this.renameGrid.DisplayLayout.Bands[0].Columns["Color Selection"].Index].Value = layerChoices[0];
                    gridRow.Cells[this.renameGrid.DisplayLayout.Bands[0].Columns["Color Selection"].Index].Activation = Activation.NoEdit;
                }
                this.renameGrid.DisplayLayout.Bands[0].Columns["Color Selection"].Header.Caption = "Apply";
                // The Apply column is a button column placed third, after Select and the "Color
                // Selection" drop-down, whose header is also captioned "Apply". The two columns
                // are told apart by key, not by caption.
                if (!this.renameGrid.DisplayLayout.Bands[0].Columns.Exists("Apply"))
                {
                    var addColumn2 = this.renameGrid.DisplayLayout.Bands[0].Columns.Add("Apply");
                    this.renameGrid.DisplayLayout.Bands[0].Columns[addColumn2.Key].Style = ColumnStyle.Button;
                    this.renameGrid.DisplayLayout.Bands[0].Columns[addColumn2.Key].ButtonDisplayStyle = ButtonDisplayStyle.Always;
                    this.renameGrid.DisplayLayout.Bands[0].Columns[addColumn2.Key].DefaultCellValue = "Update";
                    this.renameGrid.DisplayLayout.Bands[0].Columns[addColumn2.Key].Header.VisiblePosition = 2;
                    this.renameGrid.DisplayLayout.Bands[0].Columns[addColumn2.Key].Width = 20;
                    this.renameGrid.DisplayLayout.Bands[0].Columns[addColumn2.Key].CellClickAction = CellClickAction.RowSelect;
                }
                // Each row's button text is set to "Update" here because DefaultCellValue reaches
                // only rows added later. NoEdit keeps the text from being typed over.
                foreach (UltraGridRow gridRow in renameGrid.Rows)
                {
                    gridRow.Cells[this.renameGrid.DisplayLayout.Bands[0].Columns["Apply"].Index].Value = "Update";
                    gridRow.Cells[this.renameGrid.DisplayLayout.Bands[0].Columns["Apply"].Index].Activation = Activation.NoEdit;
                }
                // The button column's header is blanked after the rows are filled, so it shows no
                // caption.
                this.renameGrid.DisplayLayout.Bands[0].Columns["Apply"].Header.Caption = "";
                // When Common.IsSecureClient() returns false, all three added columns are hidden.
                // They stay in the band, so the Exists checks above still find them on the next
                // call.
                if (!Common.IsSecureClient())
                {
                    this.renameGrid.DisplayLayout.Bands[0].Columns["Select"].Hidden = true;
                    this.renameGrid.DisplayLayout.Bands[0].Columns["Color Selection"].Hidden = true;
                    this.renameGrid.DisplayLayout.Bands[0].Columns["Apply"].Hidden = true;
                }
            }
            else
            {
                renameGroupBox.Expanded = false;
                rowCount = 0;
            }

            groupText = string.Format(Common.Messages[Common.RenameLayersText], rowCount);

            renameGroupBox.Text = groupText;
            // The mapped grid repeats the rename grid's column setup. The differences are that
            // renameLayers is null-checked before its names are excluded, and the mapped table's
            // own names are removed from the choices.
            if (mappedLayers != null)
            {
                this.mappedGrid.DataSource = mappedLayers;
                // As with the rename grid, expansion and captions here depend on the mapped
                // table having rows.
                if (mappedLayers.Rows.Count > 0 && this.mappedGrid.DisplayLayout.Rows.Count > 0)
                {
                    if (this.mappedGrid.DisplayLayout.Bands[0].Columns.Exists("Select"))
                    {
                        this.mappedGrid.DisplayLayout.Bands[0].Columns["Layer"].Header.Caption = Common.Messages[Common.LayerCaption];
                        this.mappedGrid.DisplayLayout.Bands[0].Columns["Description"].Header.Caption = Common.Messages[Common.DescriptionCaption];
                        this.mappedGrid.DisplayLayout.Bands[0].Columns["Color"].Header.Caption = Common.Messages[Common.ColorCaption];
                        this.mappedGrid.DisplayLayout.Bands[0].Columns["Linetype"].Header.Caption = Common.Messages[Common.LinetypeCaption];
                        this.mappedGrid.DisplayLayout.Bands[0].Columns["Transparency"].Header.Caption = Common.Messages[Common.TransparencyCaption];
                        this.mappedGrid.DisplayLayout.Bands[0].Columns["Lock"].Header.Caption = Common.Messages[Common.LockCaption];
                        this.mappedGrid.DisplayLayout.Bands[0].Columns["PlotStyle"].Header.Caption = Common.Messages[Common.PlotStyleCaption];
                        this.mappedGrid.DisplayLayout.Bands[0].Columns["Print"].Header.Caption = Common.Messages[Common.PrintCaption];
                        this.mappedGrid.DisplayLayout.Bands[0].Columns["New"].Header.Caption = Common.Messages[Common.NewCaption];
                        this.mappedGrid.DisplayLayout.Bands[0].Columns["Note"].Header.Caption = Common.Messages[Common.NoteCaption];
                        if (this.mappedGrid.DisplayLayout.Bands[0].Columns.Exists("CAD Logging"))
                        {
                            this.mappedGrid.DisplayLayout.Bands[0].Columns["CAD Logging"].Header.Caption = Common.Messages[Common.CadLoggingCaption];
                        }

                        this.mappedGrid.DisplayLayout.Bands[0].Columns["CAD Status"].Header.Caption = Common.Messages[Common.CadStatusCaption];
                    }
                    mappedGroupBox.Expanded = true;
                }
                // A mapped table with no rows keeps its group collapsed, whatever the block above
                // did.
                rowCount = mappedLayers.Rows.Count;
                if (rowCount == 0)
                {
                    mappedGroupBox.Expanded = false;
                }
                List<string> mappedChoices;
                // As with the rename grid, the Select column is added once and then sits at
                // visible position 0.
                if (!this.mappedGrid.DisplayLayout.Bands[0].Columns.Exists("Select"))
                {
                    var addColumn = this.mappedGrid.DisplayLayout.Bands[0].Columns.Add("Select");
                    addColumn.Header.Caption = "Select";
                    addColumn.DataType = typeof(Boolean);
                    this.mappedGrid.DisplayLayout.Bands[0].Columns[addColumn.Key].Header.VisiblePosition = 0;
                    this.mappedGrid.DisplayLayout.Bands[0].Columns[addColumn.Key].Style = ColumnStyle.CheckBox;
                    this.mappedGrid.DisplayLayout.Bands[0].Columns[addColumn.Key].CellClickAction = CellClickAction.CellSelect;
                    this.mappedGrid.DisplayLayout.Bands[0].Columns[addColumn.Key].CellActivation = Activation.AllowEdit;
                    this.mappedGrid.DisplayLayout.Bands[0].Columns[addColumn.Key].DefaultCellValue = true;
                }
                // Every existing mapped row is ticked again on each call, because the default
                // value does not reach rows that are already bound.
                foreach (UltraGridRow gridRow in mappedGrid.Rows)
                {
                    gridRow.Cells[this.mappedGrid.DisplayLayout.Bands[0].Columns["Select"].Index].Value = true;
                }
                this.mappedGrid.DisplayLayout.Bands[0].Columns["Select"].Header.Caption = "Select";
                {
                    // mappedChoices is built from a fresh call to GetStandardLayerNames, so
                    // removals made for the rename grid do not carry over. For example, standard
                    // {A, B} plus matched {E} gives {A, B, E}. Removing mapped {A} leaves {B, E}.
                    mappedChoices = DrawingDetails.GetStandardLayerNames(standardName);
                    foreach (DataRow layerRow in matchedLayers.Rows)
                    {
                        if (!mappedChoices.Contains(layerRow.ItemArray[0].ToString()))
                        {
                            mappedChoices.Add(layerRow.ItemArray[0].ToString());
                        }
                    }
                    if (extraLayers != null)
                    foreach (DataRow layerRow in extraLayers.Rows)
                    {
                        if (mappedChoices.Contains(layerRow.ItemArray[0].ToString()))
                        {
                            mappedChoices.Remove(layerRow.ItemArray[0].ToString());
                        }
                    }
                    if (renameLayers != null)
                    foreach (DataRow layerRow in renameLayers.Rows)
                    {
                        if (mappedChoices.Contains(layerRow.ItemArray[0].ToString()))
                        {
                            mappedChoices.Remove(layerRow.ItemArray[0].ToString());
                        }
                    }
                    foreach (DataRow layerRow in mappedLayers.Rows)
                    {
                        if (mappedChoices.Contains(layerRow.ItemArray[0].ToString()))
                        {
                            mappedChoices.Remove(layerRow.ItemArray[0].ToString());
                        }
                    }
                    // The mapped drop-down's ValueList is likewise built only on first creation,
                    // and later calls keep that list.
                    if (!this.mappedGrid.DisplayLayout.Bands[0].Columns.Exists("Color Selection"))
                    {
                        var addColumn1 = this.mappedGrid.DisplayLayout.Bands[0].Columns.Add("Color Selection");
                        addColumn1.Header.Caption = "Apply";
                        addColumn1.Header.VisiblePosition = 1;
                        ValueList vList = new ValueList();
                        foreach (string layerName in mappedChoices)
                        {
                            vList.ValueListItems.Add(layerName);
                        }
                        vList.SortStyle = ValueListSortStyle.Ascending;
                        addColumn1.Style = ColumnStyle.DropDownList;
                        addColumn1.ValueList = vList;
                        addColumn1.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        this.mappedGrid.DisplayLayout.Bands[0].Columns[addColumn1.Key].CellClickAction = CellClickAction.CellSelect;
                        this.mappedGrid.DisplayLayout.Bands[0].Columns[addColumn1.Key].CellActivation = Activation.Disabled;
                    }
                    // Each mapped row defaults to mappedChoices[0] in unsorted list order, and
                    // NoEdit overrides the column's Disabled activation for these cells.
                    foreach (UltraGridRow gridRow in mappedGrid.Rows)
                    {
                        gridRow.Cells[this.mappedGrid.DisplayLayout.Bands[0].Columns["Color Selection"].Index].Value = mappedChoices[0];
                        gridRow.Cells[this.mappedGrid.DisplayLayout.Bands[0].Columns["Color Selection"].Index].Activation = Activation.NoEdit;
                    }
                    this.mappedGrid.DisplayLayout.Bands[0].Columns["Color Selection"].Header.Caption = "Apply";
                    // The Update button column is created once at visible position 2. The loop
                    // after it rewrites each row's text and NoEdit state on every call.
                    if (!this.mappedGrid.DisplayLayout.Bands[0].Columns.Exists("Apply"))
                    {
                        var addColumn2 = this.mappedGrid.DisplayLayout.Bands[0].Columns.Add("Apply");
                        this.mappedGrid.DisplayLayout.Bands[0].Columns[addColumn2.Key].Style = ColumnStyle.Button;
                        this.mappedGrid.DisplayLayout.Bands[0].Columns[addColumn2.Key].ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        this.mappedGrid.DisplayLayout.Bands[0].Columns[addColumn2.Key].DefaultCellValue = "Update";
                        this.mappedGrid.DisplayLayout.Bands[0].Columns[addColumn2.Key].Header.VisiblePosition = 2;
                        this.mappedGrid.DisplayLayout.Bands[0].Columns[addColumn2.Key].Width = 20;
                        this.mappedGrid.DisplayLayout.Bands[0].Columns[addColumn2.Key].CellClickAction = CellClickAction.RowSelect;
                    }
                    foreach (UltraGridRow gridRow in mappedGrid.Rows)
                    {
                        gridRow.Cells[this.mappedGrid.DisplayLayout.Bands[0].Columns["Apply"].Index].Value = "Update";
                        gridRow.Cells[this.mappedGrid.DisplayLayout.Bands[0].Columns["Apply"].Index].Activation = Activation.NoEdit;
                    }
                    this.mappedGrid.DisplayLayout.Bands[0].Columns["Apply"].Header.Caption = "";
                    // Clients for which IsSecureClient() is false see the mapped table without the
                    // Select, drop-down and button columns.
                    if (!Common.IsSecureClient())
                    {
                        this.mappedGrid.DisplayLayout.Bands[0].Columns["Select"].Hidden = true;
                        this.mappedGrid.DisplayLayout.Bands[0].Columns["Color Selection"].Hidden = true;
                        this.mappedGrid.DisplayLayout.Bands[0].Columns["Apply"].Hidden = true;
                    }
                }
            }
            else
            {
                // The reset keeps the rename count from appearing in the mapped caption when
                // mappedLayers is null.
                mappedGroupBox.Expanded = false;
                rowCount = 0;
            }
            groupText = string.Format(Common.Messages[Common.MappedLayersText], rowCount);

            mappedGroupBox.Text = groupText;
            // The unused grid is bound without validation or added columns, and only its row count
            // feeds the caption.
            if (unusedLayers != null)
            {
                this.unusedGrid.DataSource = unusedLayers;
                if (unusedLayers.Rows.Count > 0)
                {
                    unusedGroupBox.Expanded = true;
                }
                rowCount = unusedLayers.Rows.Count;
            }
            else
            {
                unusedGroupBox.Expanded = false;
                rowCount = 0;
            }
            groupText = string.Format(Common.Messages[Common.UnusedLayersText], rowCount);

            unusedGroupBox.Text = groupText;
            // The missing grid is bound only when its table has rows. Otherwise its DataSource is
            // set to null and the caption reports 0.
            if (missingLayers != null && missingLayers.Rows.Count > 0)
            {
                this.missingGrid.DataSource = missingLayers;
                rowCount = missingLayers.Rows.Count;
                missingGroupBox.Expanded = true;
            }
            else
            {
                missingGroupBox.Expanded = false;
                this.missingGrid.DataSource = null;
                rowCount = 0;
            }
            groupText = string.Format(Common.Messages[Common.MissingLayersText], rowCount);

            missingGroupBox.Text = groupText;
            // Five grids are made read-only after binding. The rename and mapped grids are not set
            // here, so their Select checkboxes keep their AllowEdit activation.
            this.matchedGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.changedGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.extraGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.missingGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.unusedGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            // The status text reflects only the matched and changed validations. It is black when
            // both pass and red otherwise.
            if (isValid)
            {
                this.ShowStatusMessage(Common.Messages[Common.ValidationPassedText], Color.Black);
            }
            else
            {
                this.ShowStatusMessage(Common.Messages[Common.ValidationFailedText], Color.Red);
            }
        }
    }
}
