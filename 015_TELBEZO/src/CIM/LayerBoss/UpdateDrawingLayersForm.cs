/*
 * Fills the update-layers report on this form from a set of layer comparison tables, one grid and
 * one expandable group box for each category: new, updated, deleted, cannot delete, deleted but
 * referenced in description keys, unchanged and duplicate. Only the new and updated tables are
 * checked against the drawing's existing layers. The combined result decides whether the user is
 * told to fix the excel sheet and reload, or to press OK. The two deletion-blocked grids get three
 * extra unbound columns: an Ignore checkbox, a swap-target drop-down and a swap button. Their swap
 * choices are built from the drawing's layer names plus the new names, minus every name that is
 * being removed or blocked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using TELBEZO.Analytics;

namespace TELBEZO.CIM.LayerBoss
{
    internal partial class UpdateDrawingLayersForm : Form
    {
        #region Public and Private Methods

        /// <summary>
        /// Only layersNew and existingLayers are used without a null check, so they must be
        /// supplied. The other tables may be null; a null table shows a count of 0 and collapses
        /// its group. Each section writes its own label and expansion state, so calling the method
        /// again, such as after a reload, refreshes every group box from the tables it is given.
        /// </summary>
        internal void InitializeUltraGrid(string drawingSelected,
            bool initialize,
            DataTable existingLayers,
            DataTable layersNew,
            DataTable duplicateLayers = null,
            DataTable layersChanged = null,
            DataTable deletedLayers = null,
            DataTable layersUnchanged = null,
            DataTable layersCannnotDelete = null,
            DataTable deletedDescriptionKeyLayers = null
            )
        {
            // Clear the Ultrgrids.
            ultraGridNewKeys.DataSource = null;
            ultraGridChangedLayers.DataSource = null;
            ultraGridUnchangedLayers.DataSource = null;
            ultraGridDeletedLayers.DataSource = null;
            ultraGridDuplicateLayers.DataSource = null;
            ultraGridCannotDelete.DataSource = null;
            ultraGridDeletedLayersDescriptionKey.DataSource = null;

            // Every flag in excelErrors is reset to false before the verification calls below run
            // again, so flags left from a previous report do not carry over into this one.
            for (int i = 0; i < excelErrors.Count; i++)
            {
                excelErrors[i] = false;
            }

            // New Layers
            string label = string.Format("New Layers: {0}", layersNew.Rows.Count);
            // Each label shows the row count of its table, so three new layers read "New Layers:
            // 3".
            this.ultraExpandableGroupBoxNewLayers.Text = label;
            this.ultraGridNewKeys.DataSource = layersNew;
            // The new-layers grid is bound first so that verification works on the bound grid rows
            // against the drawing's existing layers. Its result seeds selfConsistent, which
            // decides the closing message.
            bool selfConsistent = VerifyDrawingLayersTable(drawingSelected, existingLayers, this.ultraGridNewKeys);
            if (layersNew.Rows.Count > 0)
            {
                this.ultraExpandableGroupBoxNewLayers.Expanded = true;
            }
            else
            {
                this.ultraExpandableGroupBoxNewLayers.Expanded = false;
            }

            // Changed Layers
            int newCount = 0;
            // newCount starts at 0, so a null changed-layers table produces "Updated Layers: 0".
            // The same variable is reused and reset by every later section.
            if (layersChanged != null)
            {
                this.ultraGridChangedLayers.DataSource = layersChanged;

                // The &= operator always evaluates its right side, so the changed grid is verified
                // even when the new grid has already failed. Any single failure leaves
                // selfConsistent false.
                selfConsistent &= VerifyDrawingLayersTable(drawingSelected, existingLayers, this.ultraGridChangedLayers);
                if (layersChanged.Rows.Count > 0)
                {
                    this.ultraExpandableGroupBoxUpdatedLayers.Expanded = true;
                }
                if(layersChanged.Rows.Count == 0)
                {
                    this.ultraExpandableGroupBoxUpdatedLayers.Expanded = false;
                }
                newCount = layersChanged.Rows.Count;
            }
            else
            {
                this.ultraExpandableGroupBoxUpdatedLayers.Expanded = false;
            }
            label = string.Format("Updated Layers: {0}", newCount);
            this.ultraExpandableGroupBoxUpdatedLayers.Text = label;

            // Deleted Layers
            if (deletedLayers != null)
            {
                // Deleted layers are shown but not verified, so they have no effect on
                // selfConsistent.
                this.ultraGridDeletedLayers.DataSource = deletedLayers;
                if (deletedLayers.Rows.Count > 0)
                {
                    this.ultraExpandableGroupBoxDeletedLayers.Expanded = true;
                }
                newCount = deletedLayers.Rows.Count;
                if (newCount == 0)
                {
                    this.ultraExpandableGroupBoxDeletedLayers.Expanded = false;
                }
            }
            else
            {
                this.ultraExpandableGroupBoxDeletedLayers.Expanded = false;
                newCount = 0;
            }
            label = string.Format("Deleted Layers: {0}", newCount);
            this.ultraExpandableGroupBoxDeletedLayers.Text = label;

            // Cannot Delete Layers
            if (layersCannnotDelete != null)
            {
                // The cannot-delete grid is built only when its table is supplied. Everything from
                // here to the end of this branch works on band 0 of that grid.
                this.ultraGridCannotDelete.DataSource = layersCannnotDelete;

                // Non referenced layers cannot be deleted.
                if (deletedLayers != null && deletedLayers.Rows.Count > 0
                    && this.ultraGridCannotDelete.DisplayLayout.Rows.Count > 0)
                {
                    // Captions are taken from Common.DrawingLayersColumnHeaders only when the band
                    // already has an Ignore column, as it does after this method has added one.
                    // The Plot Style column is optional and is relabelled only when it exists.
                    // Every other named column is required here.
                    if (this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns.Exists("Ignore"))
                    {
                        this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Name"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_NAME];
                        this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["On"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_ON];
                        this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Freeze"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_FREEZE];
                        this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["New VP Freeze"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_NEWVPFREEZE];
                        this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Lock"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_LOCK];
                        this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Plot"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_PLOT];
                        this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Color"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_COLOR];
                        this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Linetype"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_LINETYPE];
                        this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Line Weight"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_LINEWEIGHT];
                        this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Transparency"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_TRANSPARENCY];
                        if (this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns.Exists("Plot Style"))
                        {
                            this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Plot Style"].Header.
                                Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_PLOTSTYLE];
                        }
                        this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Description"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_DESCRIPTION];
                    }
                    // The group is expanded only when there are deleted layers and the grid shows
                    // rows. For example, with deletedLayers null and three blocked rows, the
                    // expansion state is left as it was, and only the zero-row check below can
                    // collapse it.
                    this.ultraExpandableCannotDelete.Expanded = true;
                }
                // The label counts the table's rows, not the grid's display rows.
                newCount = layersCannnotDelete.Rows.Count;
                if (newCount == 0)
                {
                    this.ultraExpandableCannotDelete.Expanded = false;
                }

                // Add a new column to the ultra grid for selection of ignore this record. This ignore
                // layers are not written to the drawing file.
                if (!this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns.Exists("Ignore"))
                {
                    // Ignore is an unbound boolean column added at the far left. It is added once
                    // per band, and the Exists check stops a repeat call from adding it twice.
                    UltraGridColumn newIgnoreColumn =
                        this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns.Add("Ignore");
                    newIgnoreColumn.Header.Caption = "Ignore";
                    newIgnoreColumn.DataType = typeof(bool);
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].Header.VisiblePosition = 0;
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].Style =
                        ColumnStyle.CheckBox;
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].CellClickAction =
                        CellClickAction.RowSelect;
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].CellActivation
                        = Activation.AllowEdit;
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].
                        DefaultCellValue = true;
                }
                // The default value only covers rows created later, so every current row is set to
                // true explicitly. All blocked layers therefore start out ignored.
                foreach (UltraGridRow row in this.ultraGridCannotDelete.Rows)
                {
                    row.Cells[this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Ignore"].Index].Value = true;
                }
                this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Ignore"].Header.Caption =
                    "Ignore";
                // Offer choices to swap layer with an existing layer in the drawing.
                List<string> layerNames = DrawingDetails.GetAllLayerNames(drawingSelected);
                // The swap candidates start as the drawing's layer names, with the new names added
                // if absent. Deleted, blocked and description-key layers are then removed. Column
                // 0 of each row is taken as the layer name. For example, drawing A, B, C with new
                // D and B gives A, B, C, D. Removing deleted C and blocked A leaves B, D.
                foreach (DataRow row in layersNew.Rows)
                {
                    if (!layerNames.Contains(row.ItemArray[0].ToString()))
                    {
                        layerNames.Add(row.ItemArray[0].ToString());
                    }
                }
                // Deleted layers are optional, so their removals are skipped when the table is
                // null.
                if (deletedLayers != null)
                foreach (DataRow row in deletedLayers.Rows)
                {
                    if (layerNames.Contains(row.ItemArray[0].ToString()))
                    {
                        layerNames.Remove(row.ItemArray[0].ToString());
                    }
                }
                // A blocked layer cannot be its own replacement, so every name in this grid leaves
                // the candidate list.
                foreach (DataRow row in layersCannnotDelete.Rows)
                {
                    if (layerNames.Contains(row.ItemArray[0].ToString()))
                    {
                        layerNames.Remove(row.ItemArray[0].ToString());
                    }
                }
                if (deletedDescriptionKeyLayers != null)
                foreach (DataRow row in deletedDescriptionKeyLayers.Rows)
                {
                    if (layerNames.Contains(row.ItemArray[0].ToString()))
                    {
                        layerNames.Remove(row.ItemArray[0].ToString());
                    }
                }
                // Add a new column to the ultra grid for selection of the layer to swap to.
                if (!this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns.Exists("swapLayers"))
                {
                    // swapLayers is a drop-down column placed second. Its ValueList sorts
                    // ascending, but that sort only affects the displayed items and leaves
                    // layerNames in build order. The column's cells are disabled, so the value is
                    // not chosen by typing in the cell.
                    UltraGridColumn newIgnoreColumn =
                        this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns.Add("swapLayers");
                    newIgnoreColumn.Header.Caption = "Swap";
                    newIgnoreColumn.Header.VisiblePosition = 1;
                    var valuelist = new ValueList();
                    foreach (string name in layerNames)
                    {
                        valuelist.ValueListItems.Add(name);
                    }
                    valuelist.SortStyle = ValueListSortStyle.Ascending;
                    newIgnoreColumn.Style = ColumnStyle.DropDownList;
                    newIgnoreColumn.ValueList = valuelist;
                    newIgnoreColumn.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].CellClickAction =
                        CellClickAction.RowSelect;
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].CellActivation =
                        Activation.Disabled;
                }
                foreach (UltraGridRow row in this.ultraGridCannotDelete.Rows)
                {
                    // Each row starts with layerNames[0] in build order, not in sorted order. In
                    // the example above that is B, even if the drop-down lists another name first.
                    // The cell is then set to NoEdit.
                    row.Cells[this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["swapLayers"].Index].Value = layerNames[0];
                    row.Cells[this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["swapLayers"].Index].Activation
                        = Activation.NoEdit;
                }
                this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["swapLayers"].Header.Caption = "Swap";
                // Add a new column to the ultra grid for the swap button
                if (!this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns.Exists("Swap"))
                {
                    // Swap is a narrow button column placed third, showing "...". Its click action
                    // is Edit, unlike the row-select action of the other two added columns.
                    UltraGridColumn newIgnoreColumn =
                        this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns.Add("Swap");
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].Style =
                        ColumnStyle.Button;
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].ButtonDisplayStyle
                        = ButtonDisplayStyle.Always;
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].DefaultCellValue = "...";
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].Header.VisiblePosition = 2;
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].Width = 20;
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].CellClickAction =
                        CellClickAction.Edit;
                }
                foreach (UltraGridRow row in this.ultraGridCannotDelete.Rows)
                {
                    // The button text is written to every existing row, because DefaultCellValue
                    // only applies to new rows.
                    row.Cells[this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Swap"].Index].Value = "...";
                    row.Cells[this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Swap"].Index].Activation
                        = Activation.NoEdit;
                }

                this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Swap"].Header.Caption = "";
                // Outside Civil mode the three added columns stay in the band but are hidden, so
                // only the layer data is shown.
                if (!Common.IsCivil)
                {
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Ignore"].Hidden = true;
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["swapLayers"].Hidden = true;
                    this.ultraGridCannotDelete.DisplayLayout.Bands[0].Columns["Swap"].Hidden = true;
                }
            }
            else
            {
                // With no blocked-layers table the grid stays unbound, because its DataSource was
                // cleared at the top.
                this.ultraExpandableCannotDelete.Expanded = false;
                newCount = 0;
            }
            // newCount here is the blocked table's row count, or 0 when the table was null.
            label = string.Format("Cannot Delete (References): {0}", newCount);
            this.ultraExpandableCannotDelete.Text = label;

            // Deleted layers with references in Description Keys
            if (deletedDescriptionKeyLayers != null)
            {
                // This block repeats the cannot-delete setup for layers referenced in description
                // keys: caption relabelling, the expansion rule, the Ignore, swapLayers and Swap
                // columns, and hiding them outside Civil.
                this.ultraGridDeletedLayersDescriptionKey.DataSource = deletedDescriptionKeyLayers;

                // Non referenced layers cannot be deleted.
                if (deletedLayers != null && deletedLayers.Rows.Count > 0
                    && this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Rows.Count > 0)
                {
                    // As above, captions are reassigned only once an Ignore column exists on this
                    // band. Expansion still depends on deletedLayers having rows.
                    if (this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns.Exists("Ignore"))
                    {
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Name"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_NAME];
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["On"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_ON];
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Freeze"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_FREEZE];
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["New VP Freeze"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_NEWVPFREEZE];
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Lock"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_LOCK];
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Plot"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_PLOT];
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Color"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_COLOR];
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Linetype"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_LINETYPE];
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Line Weight"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_LINEWEIGHT];
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Transparency"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_TRANSPARENCY];
                        if (this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns.Exists("Plot Style"))
                        {
                            this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Plot Style"].Header.
                                Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_PLOTSTYLE];
                        }
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Description"].Header.
                            Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_DESCRIPTION];
                    }
                    // This group is expanded under the same condition as the cannot-delete group,
                    // and otherwise collapsed only when its own table is empty.
                    this.ultraExpandabledDeletedLayersDescriptionKey.Expanded = true;
                }
                newCount = deletedDescriptionKeyLayers.Rows.Count;
                if (newCount == 0)
                {
                    this.ultraExpandabledDeletedLayersDescriptionKey.Expanded = false;
                }

                // Add a new column to the ultra grid for selection of ignore this record. This ignore
                // layers are not written to the drawing file.
                if (!this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns.Exists("Ignore"))
                {
                    UltraGridColumn newIgnoreColumn =
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns.Add("Ignore");
                    newIgnoreColumn.Header.Caption = "Ignore";
                    newIgnoreColumn.DataType = typeof(bool);
                    this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].Header.VisiblePosition = 0;
                    this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].Style =
                        ColumnStyle.CheckBox;
                    this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].CellClickAction =
                        CellClickAction.RowSelect;
                    this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].CellActivation
                        = Activation.AllowEdit;
                    this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].
                        DefaultCellValue = true;
                }
                foreach (UltraGridRow row in this.ultraGridDeletedLayersDescriptionKey.Rows)
                {
                    row.Cells[this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Ignore"].Index].Value = true;
                }
                this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Ignore"].Header.Caption =
                    "Ignore";
                // Offer choices to swap layer with an existing layer in the drawing.
                {
                    // The candidate list is rebuilt from the drawing here, so the other grid's
                    // list is not reused. Unlike that block, layersCannnotDelete may be null here
                    // and is checked before use.
                    List<string> layerNames = DrawingDetails.GetAllLayerNames(drawingSelected);
                    foreach (DataRow row in layersNew.Rows)
                    {
                        if (!layerNames.Contains(row.ItemArray[0].ToString()))
                        {
                            layerNames.Add(row.ItemArray[0].ToString());
                        }
                    }
                    if (deletedLayers != null)
                    foreach (DataRow row in deletedLayers.Rows)
                    {
                        if (layerNames.Contains(row.ItemArray[0].ToString()))
                        {
                            layerNames.Remove(row.ItemArray[0].ToString());
                        }
                    }
                    if (layersCannnotDelete != null)
                    foreach (DataRow row in layersCannnotDelete.Rows)
                    {
                        if (layerNames.Contains(row.ItemArray[0].ToString()))
                        {
                            layerNames.Remove(row.ItemArray[0].ToString());
                        }
                    }
                    // Description-key layers are always removed here, since this branch only runs
                    // when their table exists.
                    foreach (DataRow row in deletedDescriptionKeyLayers.Rows)
                    {
                        if (layerNames.Contains(row.ItemArray[0].ToString()))
                        {
                            layerNames.Remove(row.ItemArray[0].ToString());
                        }
                    }
                    // Add a new column to the ultra grid for selection of the layer to swap to.
                    if (!this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns.Exists("swapLayers"))
                    {
                        UltraGridColumn newIgnoreColumn =
                            this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns.Add("swapLayers");
                        newIgnoreColumn.Header.Caption = "Swap";
                        newIgnoreColumn.Header.VisiblePosition = 1;
                        var valuelist = new ValueList();
                        foreach (string name in layerNames)
                        {
                            valuelist.ValueListItems.Add(name);
                        }
                        valuelist.SortStyle = ValueListSortStyle.Ascending;
                        newIgnoreColumn.Style = ColumnStyle.DropDownList;
                        newIgnoreColumn.ValueList = valuelist;
                        newIgnoreColumn.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].CellClickAction =
                            CellClickAction.RowSelect;
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].CellActivation =
                            Activation.Disabled;
                    }
                    foreach (UltraGridRow row in this.ultraGridDeletedLayersDescriptionKey.Rows)
                    {
                        // Rows default to the first remaining candidate in build order, the same
                        // rule as the cannot-delete grid.
                        row.Cells[this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["swapLayers"].Index].Value = layerNames[0];
                        row.Cells[this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["swapLayers"].Index].Activation
                            = Activation.NoEdit;
                    }
                    this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["swapLayers"].Header.Caption = "Swap";
                    // Add a new column to the ultra grid for the swap button
                    if (!this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns.Exists("Swap"))
                    {
                        UltraGridColumn newIgnoreColumn =
                            this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns.Add("Swap");
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].Style =
                            ColumnStyle.Button;
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].ButtonDisplayStyle
                            = ButtonDisplayStyle.Always;
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].DefaultCellValue = "...";
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].Header.VisiblePosition = 2;
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].Width = 20;
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns[newIgnoreColumn.Key].CellClickAction =
                            CellClickAction.Edit;
                    }
                    foreach (UltraGridRow row in this.ultraGridDeletedLayersDescriptionKey.Rows)
                    {
                        row.Cells[this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Swap"].Index].Value = "...";
                        row.Cells[this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Swap"].Index].Activation
                            = Activation.NoEdit;
                    }

                    this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Swap"].Header.Caption = "";
                    // Outside Civil mode the added Ignore, swapLayers and Swap columns are hidden
                    // here too.
                    if (!Common.IsCivil)
                    {
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Ignore"].Hidden = true;
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["swapLayers"].Hidden = true;
                        this.ultraGridDeletedLayersDescriptionKey.DisplayLayout.Bands[0].Columns["Swap"].Hidden = true;
                    }
                }

            }
            else
            {
                this.ultraExpandabledDeletedLayersDescriptionKey.Expanded = false;
                newCount = 0;
            }
            // The label carries this grid's own row count, or 0 when no table was passed.
            label = string.Format("Deleted Layers (Referenced in Desciption Keys): {0}", newCount);
            this.ultraExpandabledDeletedLayersDescriptionKey.Text = label;

            // Unchanged Layers
            if (layersUnchanged != null)
            {
                // Unchanged layers are displayed only. Like deleted layers, they are not verified.
                this.ultraGridUnchangedLayers.DataSource = layersUnchanged;
                if (layersUnchanged.Rows.Count > 0)
                {
                    this.ultraExpandableGroupBoxUnChangedLayers.Expanded = true;
                }
                newCount = layersUnchanged.Rows.Count;
            }
            else
            {
                this.ultraExpandableGroupBoxUnChangedLayers.Expanded = false;
                newCount = 0;
            }
            label = string.Format("Unchanged Layers: {0}", newCount);
            this.ultraExpandableGroupBoxUnChangedLayers.Text = label;

            // Duplicate Layers
            if (duplicateLayers != null && duplicateLayers.Rows.Count > 0)
            {
                // The duplicate grid is bound only when the table has rows. An empty table is
                // treated like null: its DataSource is cleared and the count shows 0.
                this.ultraGridDuplicateLayers.DataSource = duplicateLayers;
                newCount = duplicateLayers.Rows.Count;
                this.ultraExpandableGroupBoxDuplicateLayers.Expanded = true;
            }
            else
            {
                this.ultraExpandableGroupBoxDuplicateLayers.Expanded = false;
                this.ultraGridDuplicateLayers.DataSource = null;
                newCount = 0;
            }
            label = string.Format("Duplicate Layers: {0}", newCount);
            this.ultraExpandableGroupBoxDuplicateLayers.Text = label;

            // Turn off the allow update to the ultra grid
            this.ultraGridNewKeys.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            // Editing is turned off for these five grids only. The cannot-delete and
            // description-key grids keep editable Ignore cells, since their column activation is
            // AllowEdit.
            this.ultraGridChangedLayers.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.ultraGridDeletedLayers.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.ultraGridDuplicateLayers.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.ultraGridUnchangedLayers.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;

            // selfConsistent reflects only the new and changed grids. If either failed
            // verification, the red message asks for the excel sheet to be corrected and reloaded;
            // otherwise the user is told to press OK.
            if (!selfConsistent)
            {
                PostMessage("Errors in the excel sheet indicated by RED in the report. Update and save the excel. Press RELOAD button to generate the report again.", Color.Red);
            }
            else
            {
                PostMessage("Press OK button to update drawing.", Color.Black);
            }
        }

        #endregion
    }
}
