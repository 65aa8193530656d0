/*
 * Drives the subassembly-selection side of the setup form: checked styles become style filters on
 * the selected subassemblies, and name and description filter text narrows the target-object grid
 * and is stored on each selected SubassemblyTargetData. A search box narrows the subassembly list,
 * and a check-box grid lets the selected subassemblies mirror another subassembly's data.
 * SUBDataGridView is the active subassembly grid, either width/offset or slope/elevation, and it
 * decides which target type and which saved search text apply. _skipUpdateFilters turns
 * UpdateObjectGridByFilters into a no-op while placeholder text is written. Mirroring keeps each
 * mirror's SourceTargetData and the source's MirroredSubassemblies list in step.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.CorridorMapper.Classes;
using TELBEZO.CIM.CorridorMapper.DataReaders;
using TELBEZO.CIM.CorridorMapper.Joiners;
using TELBEZO.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.CorridorMapper
{
    public partial class SetupForm : Form
    {
        /// <summary>
        /// If Control or Shift is held, or the current row is already tracked in _intermediateRows,
        /// the new state goes to every tracked style row. Otherwise only the current row is
        /// changed.
        /// </summary>
        private void HandleTargetItemChecked(CheckState state)
        {
            if (ModifierKeys == Keys.Control ||
                ModifierKeys == Keys.Shift ||
                _intermediateRows.Contains(StylesDataGridView.CurrentRow))
            {
                // Setting row.Selected below would raise the subassembly selection handler once
                // per row, so the handler is detached for the loop.
                SUBDataGridView.SelectionChanged -= SUBDataGridView_SelectionChanged;

                if (!_intermediateRows.Contains(StylesDataGridView.CurrentRow))
                    _intermediateRows.Add(StylesDataGridView.CurrentRow);

                // Only tracked rows that belong to StylesDataGridView are counted, because
                // _intermediateRows can also hold rows from other grids.
                var count = _intermediateRows.Count(r => r.DataGridView == StylesDataGridView);
                foreach (var gridrow in _intermediateRows)
                {
                    // The handler is reattached just before the last Styles row is processed. For
                    // example, with two tracked Styles rows, count is 2 on the first pass and
                    // drops to 1 after its match, so the second pass reattaches it.
                    if (count == 1 && gridrow.DataGridView == StylesDataGridView)
                        SUBDataGridView.SelectionChanged += SUBDataGridView_SelectionChanged;

                    foreach (DataGridViewRow row in StylesDataGridView.Rows)
                    {
                        if (row == gridrow)
                        {
                            var rainbow = row.DataBoundItem as CorridorMapperStyle;

                            // Any state other than Checked, including Indeterminate, is stored as
                            // Unchecked.
                            if (state == CheckState.Checked)
                                rainbow.CheckState = CheckState.Checked;
                            else
                                rainbow.CheckState = CheckState.Unchecked;

                            row.Selected = true;
                            // Each matching row lowers count, and the inner scan stops once every
                            // counted row has been handled.
                            count--;
                            if (count == 0)
                                break;
                        }
                    }
                }

            }
            else
            {
                // In the plain-click path only the current row's bound style changes, and
                // _intermediateRows is left as it is.
                var rainbow = StylesDataGridView.CurrentRow.DataBoundItem as CorridorMapperStyle;

                if (state == CheckState.Checked)
                    rainbow.CheckState = CheckState.Checked;
                else
                    rainbow.CheckState = CheckState.Unchecked;
                StylesDataGridView.CurrentRow.Selected = true;
            }
            StylesDataGridView.Refresh();
        }

        /// <summary>
        /// For each selected subassembly, every style becomes a filter key of the form
        /// StyleTypeName, then Seperator, then StyleName.
        /// </summary>
        private void UpdateStyleFilters()
        {
            foreach (DataGridViewRow row in SUBDataGridView.SelectedRows)
            {
                var targetData = (row as DataGridViewRow).DataBoundItem as SubassemblyTargetData;

                foreach (var rowItem in StylesDataGridView.Rows)
                {
                    var style = (rowItem as DataGridViewRow).DataBoundItem as CorridorMapperStyle;

                    // A checked style is added to the filter list only once, so the list holds no
                    // duplicate keys.
                    if (style.CheckState == CheckState.Checked)
                    {
                        if (!targetData.StyleFilters.Contains(style.StyleTypeName + MapperStatics.Seperator + style.StyleName))
                        {
                            targetData.StyleFilters.Add(style.StyleTypeName + MapperStatics.Seperator + style.StyleName);
                        }
                    }
                    // An unchecked style's key is removed. An Indeterminate style leaves the
                    // filter list unchanged for that row.
                    if (style.CheckState == CheckState.Unchecked)
                    {
                        if (targetData.StyleFilters.Contains(style.StyleTypeName + MapperStatics.Seperator + style.StyleName))
                        {
                            targetData.StyleFilters.Remove(style.StyleTypeName + MapperStatics.Seperator + style.StyleName);
                        }
                    }

                }

                // The object grid is reset for each row after its filters change, so it reflects
                // the new style filters.
                ResetRefreshObjectGrid(row);
            }
            StylesDataGridView.Refresh();
            SUBDataGridView.Refresh();
        }

        /// <summary>
        /// Shows "Varies" in the given text box and a single placeholder object in the grid. This
        /// is used when the selected rows do not share one value.
        /// </summary>
        private void ApplyFilterTextToSelectedRows(TextBox textBox)
        {
            // The flag makes any UpdateObjectGridByFilters call raised by the text change return
            // early. Without it, the placeholder text would be used as a filter and written back
            // to the selected subassemblies.
            _skipUpdateFilters = true;
            textBox.Text = MapperStatics.Varies;
            ObjectDataGridView.DataSource = new List<TargetObject>()
            {
                new TargetObject()
                {
                    Name = "Varies",
                    Description  = "Varies",
                }
            };
            _skipUpdateFilters = false;

        }

        /// <summary>
        /// Rebuilds the object grid from _allTargetObjects using the name and description filters,
        /// then copies the filter text onto the selected subassemblies.
        /// </summary>
        private void UpdateObjectGridByFilters(object sender, EventArgs e)
        {
            try
            {
                if (_skipUpdateFilters)
                    return;

                var filteredObjects = new List<TargetObject>();

                foreach (var targetObject in _allTargetObjects)
                {
                    bool include = false;

                    // The two branches differ only in xrefs: with ShowAllCheckBox unchecked,
                    // objects whose isXref is true are dropped.
                    if (ShowAllCheckBox.Checked)
                    {
                        include = TargetObject.ShouldIncludeName(targetObject.Name, ObjectNameFilter.Text, targetObject.Description, ObjectDescriptionFilter.Text)
                                && TargetObject.ShouldIncludeDesc(targetObject.Name, ObjectNameFilter.Text, targetObject.Description, ObjectDescriptionFilter.Text);
                    }
                    else
                    {
                        include = TargetObject.ShouldIncludeName(targetObject.Name, ObjectNameFilter.Text, targetObject.Description, ObjectDescriptionFilter.Text)
                                && TargetObject.ShouldIncludeDesc(targetObject.Name, ObjectNameFilter.Text, targetObject.Description, ObjectDescriptionFilter.Text)
                                && !targetObject.isXref;

                    }

                    // The active grid picks the target type. If SUBDataGridView is neither grid,
                    // an empty string is passed to SupportedTypesForSubassemblyHelper.
                    string selectedSubTarget = "";
                    if (SUBDataGridView == WidthOffsetSubassemblyDataGridView)
                        selectedSubTarget = MapperStatics.TargetTypeWidthOffset;
                    else if (SUBDataGridView == SlopeElevationSubassemblyDataGridView)
                        selectedSubTarget = MapperStatics.TargetTypeSlopeElevation;


                    // An object must pass the text filters and also have a Type that the active
                    // target type supports.
                    if (include && SupportedTypesForSubassemblyHelper(selectedSubTarget).Contains(targetObject.Type))
                        filteredObjects.Add(targetObject);
                }

                ObjectDataGridView.DataSource = filteredObjects;
                ObjectDataGridView.Refresh();

                // Only the live filters are written here. The committed copies are set when the
                // filter boxes lose focus.
                SetCommittedTargetData();

            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "SetupForm.UpdateObjectList.Exception", this);
            }
        }


        /// <summary>
        /// Applies the object name and description filter text
        /// to the target data of the selected subassemblies
        /// </summary>
        private void SetCommittedTargetData()
        {
            // Each selected subassembly gets the same text, so multi-selection shares one filter.
            foreach (var subRow in SUBDataGridView.SelectedRows)
            {
                var targetData = (subRow as DataGridViewRow).DataBoundItem as SubassemblyTargetData;

                targetData.ObjectNameFilter = ObjectNameFilter.Text;
                targetData.ObjectDescriptionFilter = ObjectDescriptionFilter.Text;
            }
            SUBDataGridView.Refresh();
        }

        /// <summary>
        /// On leaving the name box, both the live and the committed name filter are set on every
        /// selected subassembly, and each row's object grid is reset.
        /// </summary>
        private void ObjectNameFilter_LostFocus(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in SUBDataGridView.SelectedRows)
            {
                var targetData = (row as DataGridViewRow).DataBoundItem as SubassemblyTargetData;

                targetData.ObjectNameFilter = ObjectNameFilter.Text;
                targetData.CommittedObjectNameFilter = ObjectNameFilter.Text;
                // When several rows are selected, the list box ends up showing the value written
                // for the last row processed; all rows get the same text anyway.
                CommittedObjectNameFilterList.Text = targetData.CommittedObjectNameFilter;
                ResetRefreshObjectGrid(row);

            }

            SUBDataGridView.Refresh();
        }

        /// <summary>
        /// Does the same as the name handler, but for the description filter and its committed
        /// copy.
        /// </summary>
        private void ObjectDescriptionFilter_LostFocus(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in SUBDataGridView.SelectedRows)
            {
                var targetData = (row as DataGridViewRow).DataBoundItem as SubassemblyTargetData;
                targetData.ObjectDescriptionFilter = ObjectDescriptionFilter.Text;
                targetData.CommittedObjectDescriptionFilter = ObjectDescriptionFilter.Text;
                CommittedObjectDescriptionFilterList.Text = targetData.CommittedObjectDescriptionFilter;
                ResetRefreshObjectGrid(row);
            }

            SUBDataGridView.Refresh();
        }

        /// <summary>
        /// Despite its name, this handles cell events. It reacts only to check-box columns and
        /// skips the header row, where RowIndex is negative.
        /// </summary>
        private void SubassemblyDataGridView_SelectionChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var grid = (sender as DataGridView);

                if (grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && e.RowIndex >= 0)
                {
                    // EditedFormattedValue gives the pending value of the cell being edited,
                    // before that value is committed to the cell.
                    var cellState = (CheckState)grid.CurrentCell.EditedFormattedValue;
                    var rowData = grid.CurrentRow.DataBoundItem as SubassemblyTargetData;

                    // Checking a row makes every selected subassembly mirror that row's data.
                    // Unchecking it unmirrors the selected subassemblies that have a source.
                    if (cellState == CheckState.Checked)
                    {
                        // uncheck all other rows - we only want one checked
                        foreach (DataGridViewRow row in RainbowDataGridView.Rows)
                        {
                            // The cell value is converted back to CheckState by parsing its string
                            // name.
                            var rowCheckState = (CheckState)Enum.Parse(typeof(CheckState), row.Cells[0].Value.ToString());

                            // Only rows that are Checked are cleared here, so at most one row
                            // stays checked.
                            if (row != RainbowDataGridView.CurrentRow && rowCheckState == CheckState.Checked)
                            {
                                row.Cells[0].Value = CheckState.Unchecked;
                            }
                        }

                        // Mirroring runs before the object grids are reset, so the reset rows show
                        // the mirrored data.
                        MirrorSubassemblyData(rowData);

                        foreach (DataGridViewRow row in SUBDataGridView.SelectedRows)
                            ResetRefreshObjectGrid(row);

                    }
                    else
                    {
                        foreach (DataGridViewRow row in SUBDataGridView.SelectedRows)
                        {

                            var targetData = row.DataBoundItem as SubassemblyTargetData;

                            // The owning source is found by membership in MirroredSubassemblies.
                            // If no target lists the row, First throws and the catch below reports
                            // the exception.
                            if (targetData.SourceTargetData != null)
                                UnMirrorSubassemblyData(_targets.First(x => x.MirroredSubassemblies.Contains(targetData)), targetData);

                            ResetRefreshObjectGrid(row);

                        }
                    }

                    SUBDataGridView.Refresh();
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "SetupForm.CellEvent.Exception", this);
            }
        }

        /// <summary>
        /// Committing on a dirty change pushes a check-box click into the cell value at once,
        /// instead of waiting until the cell loses focus.
        /// </summary>
        private void RainbowDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (RainbowDataGridView.IsCurrentCellDirty)
                {
                    RainbowDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
                var state = (CheckState)Enum.Parse(typeof(CheckState), RainbowDataGridView.CurrentCell.Value.ToString());

                // If the current cell ends up Unchecked or Indeterminate, every row is cleared, so
                // unchecking one row empties the whole grid.
                if (state == CheckState.Indeterminate || state == CheckState.Unchecked)
                {
                    foreach (DataGridViewRow row in RainbowDataGridView.Rows)
                    {
                        var rowState = (CheckState)Enum.Parse(typeof(CheckState), row.Cells[0].Value.ToString());

                        if (rowState != CheckState.Unchecked)
                        {
                            row.Cells[0].Value = CheckState.Unchecked;
                        }
                    }
                    RainbowDataGridView.EndEdit();
                    RainbowDataGridView.Refresh();
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "", this);
            }
        }

        /// <summary>
        /// Entering a subassembly grid clears the search box and moves focus to it. If the box held
        /// text, this raises TextChanged and refilters with an empty search.
        /// </summary>
        private void SubassemblyDataGridView_Enter(object sender, EventArgs e)
        {
            try
            {
                SubassemblyFilterTextbox.Text = "";
                SubassemblyFilterTextbox.Focus();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "SetupForm.SubassemblyDataGridView_Enter.Exception", this);
            }
        }

        /// <summary>
        /// The order matters: the text is saved for the active grid first, so it survives a grid
        /// switch. Then the list is filtered, the mirror check boxes are cleared and the object
        /// grid is refreshed.
        /// </summary>
        private void SubassemblyFilterTextbox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SaveCurrentTextboxToFilterVar();
                FilterSubassemblyList();
                InitializeSlopeGridView();
                RefreshTargetObjectGrid();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "SetupForm.SubassemblyFilterTextbox.Exception", this);
            }
        }

        /// <summary>
        /// If the box is left empty or blank, the placeholder is written with TextChanged detached.
        /// Otherwise writing the placeholder would save it and run a search with it.
        /// </summary>
        private void SubassemblyFilterTextbox_Leave(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(SubassemblyFilterTextbox.Text))
                {
                    SubassemblyFilterTextbox.TextChanged -= SubassemblyFilterTextbox_TextChanged;
                    SubassemblyFilterTextbox.Text = MapperStatics.SubassemblyFilterPlaceholderText;
                    SubassemblyFilterTextbox.TextChanged += SubassemblyFilterTextbox_TextChanged;
                }
            }
            catch { }
        }

        /// <summary>
        /// The placeholder is cleared with TextChanged detached, so entering the box does not
        /// refilter the list.
        /// </summary>
        private void SubassemblyFilterTextbox_Enter(object sender, EventArgs e)
        {
            try
            {
                if (SubassemblyFilterTextbox.Text == MapperStatics.SubassemblyFilterPlaceholderText)
                {
                    SubassemblyFilterTextbox.TextChanged -= SubassemblyFilterTextbox_TextChanged;
                    SubassemblyFilterTextbox.Text = "";
                    SubassemblyFilterTextbox.TextChanged += SubassemblyFilterTextbox_TextChanged;
                }
            }
            catch { }
        }

        /// <summary>
        /// Filters _targets by the active grid's target type and by a case-insensitive substring
        /// search over several text fields.
        /// </summary>
        private void FilterSubassemblyList()
        {
            string mirrorFilterText = "";
            string targetParameter = "";

            if (SUBDataGridView == WidthOffsetSubassemblyDataGridView)
            {
                targetParameter = MapperStatics.TargetTypeWidthOffset;
            }
            else if (SUBDataGridView == SlopeElevationSubassemblyDataGridView)
            {
                targetParameter = MapperStatics.TargetTypeSlopeElevation;
            }

            // While the placeholder is shown the search stays empty. Because every string contains
            // the empty string, all targets that satisfy the type parameter are kept.
            if (!SubassemblyFilterTextbox.Text.Equals(MapperStatics.SubassemblyFilterPlaceholderText))
                mirrorFilterText = SubassemblyFilterTextbox.Text.ToLower();

            // MappingName is read without a null check, while Name, Category, Description and Type
            // are skipped when null. For example, typing "Lane" becomes "lane" and matches a
            // target whose Category is "Lanes".
            _targetsSearchFilter.DataSource = _targets.Where(x => x.SatisfiesParameters(targetParameter)
                    && (x.MappingName.ToLower().Contains(mirrorFilterText)
                    || (x.Name != null && x.Name.ToLower().Contains(mirrorFilterText))
                    || (x.Category != null && x.Category.ToLower().Contains(mirrorFilterText))
                    || (x.Description != null && x.Description.ToLower().Contains(mirrorFilterText))
                    || (x.Type != null && x.Type.ToLower().Contains(mirrorFilterText)))).ToList();
        }

        /// <summary>
        /// Restores the saved search text for the active grid. Setting Text raises TextChanged,
        /// which refilters, and calling the Leave handler puts the placeholder back if that text is
        /// blank.
        /// </summary>
        private void RefreshFilteredSubassemblyList()
        {
            if (SUBDataGridView == WidthOffsetSubassemblyDataGridView)
            {
                SubassemblyFilterTextbox.Text = _subassemblyOffsetFilter;
                SubassemblyFilterTextbox_Leave(SubassemblyFilterTextbox, EventArgs.Empty);
            }
            else if (SUBDataGridView == SlopeElevationSubassemblyDataGridView)
            {
                SubassemblyFilterTextbox.Text = _subassemblySlopeElevationFilter;
                SubassemblyFilterTextbox_Leave(SubassemblyFilterTextbox, EventArgs.Empty);
            }
        }

        /// <summary>
        /// If SUBDataGridView is neither grid, nothing is saved.
        /// </summary>
        private void SaveCurrentTextboxToFilterVar()
        {
            if (SUBDataGridView == WidthOffsetSubassemblyDataGridView)
            {
                _subassemblyOffsetFilter = SubassemblyFilterTextbox.Text;
            }
            else if (SUBDataGridView == SlopeElevationSubassemblyDataGridView)
            {
                _subassemblySlopeElevationFilter = SubassemblyFilterTextbox.Text;
            }
        }

        /// <summary>
        /// Clears every check box in RainbowDataGridView and deselects all of its rows, with layout
        /// suspended while the rows change.
        /// </summary>
        private void InitializeSlopeGridView()
        {
            RainbowDataGridView.SuspendLayout();
            foreach (DataGridViewRow row in RainbowDataGridView.Rows)
            {
                var cell = (row.Cells[0] as DataGridViewCheckBoxCell);

                // The comparison is between object references, so a value equal to FalseValue but
                // held in a different object is still overwritten, which has no visible effect.
                if (cell.Value != cell.FalseValue)
                    cell.Value = cell.FalseValue;

                row.Selected = false;

            }
            RainbowDataGridView.ResumeLayout();
        }

        /// <summary>
        /// Makes each selected subassembly a mirror of targetData. A row that already has a source
        /// is first removed from that source's list, so it is never listed under two sources.
        /// </summary>
        private void MirrorSubassemblyData(SubassemblyTargetData targetData)
        {
            foreach (var row in SUBDataGridView.SelectedRows)
            {
                var dataItem = (row as DataGridViewRow).DataBoundItem as SubassemblyTargetData;
                if (dataItem.SourceTargetData != null)
                {
                    foreach (var sourceTarget in _targets)
                    {
                        if (sourceTarget == dataItem.SourceTargetData && sourceTarget.MirroredSubassemblies.Contains(dataItem))
                        {
                            sourceTarget.MirroredSubassemblies.Remove(dataItem);
                            break;
                        }
                    }
                }
                // Mirror runs before the row is added to the new source's list. The Contains check
                // keeps that list free of duplicates.
                dataItem.Mirror(targetData);

                if (!targetData.MirroredSubassemblies.Contains(dataItem))
                    targetData.MirroredSubassemblies.Add(dataItem);

            }
        }

        /// <summary>
        /// Breaks the link between source and targetData only if targetData is in _targets and
        /// source lists it; otherwise nothing changes.
        /// </summary>
        private void UnMirrorSubassemblyData(SubassemblyTargetData source, SubassemblyTargetData targetData)
        {
            foreach (var sourceTarget in _targets)
            {
                if (sourceTarget == targetData && source.MirroredSubassemblies.Contains(sourceTarget))
                {
                    // The mirrored data is dropped by assigning fresh empty lists and zeroing
                    // NumberOfTargets, rather than by clearing the existing lists.
                    sourceTarget.LayerFilters = new List<string>();
                    sourceTarget.StyleFilters = new List<string>();
                    sourceTarget.ObjectHandles = new List<string>();
                    sourceTarget.NumberOfTargets = 0;
                    // SourceTargetData is cleared as well as the list entry, so both sides of the
                    // link are removed together.
                    sourceTarget.SourceTargetData = null;

                    source.MirroredSubassemblies.Remove(sourceTarget);

                    break;
                }
            }
        }

        /// <summary>
        /// Applies the same single-check rule to the surface grid. Checking a row makes that
        /// surface primary, and unchecking resets the primary surface grid.
        /// </summary>
        private void fieldWidthSlopeSurfaceDataGridView_CellValueChanged_1(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var grid = (sender as DataGridView);

                if (grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && e.RowIndex >= 0)
                {
                    var cellState = (CheckState)grid.CurrentCell.EditedFormattedValue;
                    var rowData = grid.CurrentRow.DataBoundItem as CorridorMapperSurface;

                    if (cellState == CheckState.Checked)
                    {
                        // uncheck all other rows - we only want one checked
                        foreach (DataGridViewRow row in fieldWidthSlopeSurfaceDataGridView.Rows)
                        {
                            var rowCheckState = (CheckState)Enum.Parse(typeof(CheckState), row.Cells[0].Value.ToString());

                            // Unlike the subassembly grid, this also clears rows that are
                            // Indeterminate, leaving only the current row not Unchecked.
                            if (row != fieldWidthSlopeSurfaceDataGridView.CurrentRow && rowCheckState != CheckState.Unchecked)
                                row.Cells[0].Value = CheckState.Unchecked;
                        }

                        SetToPrimarySurfaceGridView(rowData);
                    }
                    else
                    {
                        ResetPrimarySurfaceGridView();
                    }

                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "PrimatySurfaceCriteriaView.CellEvent.Exception", this);
            }
        }
    }
}
