namespace TELBEZO.CIM.CorridorMapper
{
    using TELBEZO.CIM.CorridorMapper.Classes;
    using TELBEZO.Licensing.Client;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using static TELBEZO.CIM.CorridorMapper.CorridorMapperEvents;

    public partial class SetupForm
    {
        private readonly List<TargetObject> targetObjectSelectionList;
        private bool sortASC;
        private DataGridView surfaceAssignments;
        private DataGridView subassemblyAssignments;
        private ComboBox cmbDrawingSource;
        private TabControl tabControl1;
        private List<CorridorMapperSurface> createMapperSurfaces;
        private BindingSource surfaceAssignmentsBindingSource;
        private DataGridView layerSurfaceCheckBoxTable;
        private string surfaceSortColName;
        private CheckBox layerSurfaceOffsetEditCheckbox;
        private DataGridView layerAssignmentsDetail;
        private TabControl tabControl2;
        private TextBox surfaceAssignmentsFilter;

        private void CreateMapperLayers_CheckHeaderCell(object sender, EventArgs e)
        {
            try
            {
                if (layerAssignmentsDetail.IsCurrentCellDirty)
                {
                    layerAssignmentsDetail.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
                var result = (CheckState)Enum.Parse(typeof(CheckState), layerAssignmentsDetail.CurrentCell.Value.ToString());
                if (result == CheckState.Indeterminate || result == CheckState.Unchecked)
                {
                    foreach (DataGridViewRow row in layerAssignmentsDetail.Rows)
                    {
                        if ((CheckState)Enum.Parse(typeof(CheckState), row.Cells[0].Value.ToString()) != CheckState.Unchecked)
                        {
                            row.Cells[0].Value = CheckState.Unchecked;
                        }
                    }
                    layerAssignmentsDetail.EndEdit();
                    layerAssignmentsDetail.Refresh();
                }
            }
            catch (Exception ex)
            {
                Common.WriteError(ex, "", this);
            }
        }

        private void SelectDataGridViewOperation()
        {
            List<string> assemblies = new List<string>();
            foreach (DataGridViewRow row in subassemblyAssignments.SelectedRows)
            {
                var rowData = row.DataBoundItem as SubassemblyTargetData;
                if (rowData != null)
                {
                    if (rowData.ObjectHandles.Count > 0)
                    {
                        assemblies.AddRange(rowData.ObjectHandles);
                    }
                }
            }
            foreach (var group in assemblies.GroupBy(x => x))
            {
                int count = group.Count();
                if (count < subassemblyAssignments.SelectedRows.Count)
                {
                    foreach (DataGridViewRow row in layerAssignmentsDetail.Rows)
                    {
                        var rowData = row.DataBoundItem as CorridorMapperSurface;
                        if (rowData.SurfaceHandle == group.FirstOrDefault())
                        {
                            rowData.CheckState = CheckState.Indeterminate;
                            row.Selected = true;
                            break;
                        }
                    }
                }
                else if (count == subassemblyAssignments.SelectedRows.Count)
                {
                    foreach (DataGridViewRow row in layerAssignmentsDetail.Rows)
                    {
                        var rowData = row.DataBoundItem as CorridorMapperSurface;
                        if (rowData.SurfaceHandle == group.FirstOrDefault())
                        {
                            rowData.CheckState = CheckState.Checked;
                            row.Selected = true;
                            break;
                        }
                    }
                }
            }
            layerAssignmentsDetail.Refresh();
        }

        private void SurfaceFilter_Enter(object sender, EventArgs e)
        {
            try
            {
                surfaceAssignmentsFilter.Text = "";
                surfaceAssignmentsFilter.Focus();
            }
            catch (Exception ex)
            {
                Common.WriteError(ex, nameof(surfaceAssignmentsFilter_Enter), this);
            }
        }

        private void surfaceAssignmentsFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                var filterText = surfaceAssignmentsFilter.Text.ToLower();
                surfaceAssignmentsBindingSource.DataSource = GetTableData();
                SetCheckBoxes();
                SelectDataGridViewOperation();
                layerAssignmentsDetail.Columns[this.surfaceSortColName].HeaderCell.SortGlyphDirection = this.sortASC == true ? SortOrder.Ascending : SortOrder.Descending;
            }
            catch (Exception ex)
            {
                Common.WriteError(ex, nameof(surfaceAssignmentsFilter_TextChanged), this);
            }
        }

        private void surfaceAssignmentsFilter_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(surfaceAssignmentsFilter.Text))
                {
                    surfaceAssignmentsFilter.TextChanged -= new EventHandler(surfaceAssignmentsFilter_TextChanged);
                    surfaceAssignmentsFilter.Text = MapperStatics.SurfaceAssignmentFilterPlaceholderText;
                    surfaceAssignmentsFilter.TextChanged += new EventHandler(surfaceAssignmentsFilter_TextChanged);
                }
            }
            catch { }
        }

        private void surfaceAssignmentsFilter_Enter(object sender, EventArgs e)
        {
            try
            {
                if (surfaceAssignmentsFilter.Text == MapperStatics.SurfaceAssignmentFilterPlaceholderText)
                {
                    surfaceAssignmentsFilter.TextChanged -= new EventHandler(surfaceAssignmentsFilter_TextChanged);
                    surfaceAssignmentsFilter.Text = "";
                    surfaceAssignmentsFilter.TextChanged += new EventHandler(surfaceAssignmentsFilter_TextChanged);
                }
            }
            catch { }
        }

        private void layerSurfaceCheckBoxTable_CheckedChanged(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                var column = layerAssignmentsDetail.Columns[e.ColumnIndex];
                if ((column.Index == 1) || (column.Index == 2))
                {
                    if (this.sortASC)
                    {
                        this.sortASC = false;
                    }
                    else
                    {
                        this.sortASC = true;
                    }
                    this.surfaceSortColName = column.Name;
                    surfaceAssignmentsBindingSource.DataSource = GetTableData();
                    layerAssignmentsDetail.Columns[this.surfaceSortColName].HeaderCell.SortGlyphDirection = this.sortASC == true ? SortOrder.Ascending : SortOrder.Descending;
                }
            }
            catch (Exception ex)
            {
                Common.WriteError(ex, "", this);
            }
        }

        List<CorridorMapperSurface> GetTableData()
        {
            UpdateSortingAndFiltering();
            string surfaceFilterText = string.Empty;
            if (!surfaceAssignmentsFilter.Text.Equals(MapperStatics.SurfaceAssignmentFilterPlaceholderText))
            {
                surfaceFilterText = surfaceAssignmentsFilter.Text.ToLower();
            }
            var filteredSurfaces = createMapperSurfaces.Where(
                x =>
                    MapperStatics.CultureInfo.CompareInfo.IndexOf(x.SurfaceName, surfaceFilterText, System.Globalization.CompareOptions.IgnoreCase) >= 0).ToList();
            return filteredSurfaces;
        }

        private void UpdateSortingAndFiltering()
        {
            if (this.surfaceSortColName != null)
            {
                layerAssignmentsDetail.Columns[this.surfaceSortColName].HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            else
            {
                this.surfaceSortColName = layerAssignmentsDetail.Columns[1].Name;
            }

            if (this.sortASC)
            {
                if (string.Equals(this.surfaceSortColName, layerAssignmentsDetail.Columns[1].Name))
                {
                    this.createMapperSurfaces = this.createMapperSurfaces.OrderBy(x => x.SurfaceOffset).ToList();
                }
                else if (string.Equals(this.surfaceSortColName, layerAssignmentsDetail.Columns[2].Name))
                {
                    this.createMapperSurfaces = this.createMapperSurfaces.OrderBy(x => x.SurfaceElevationOffset).ToList();
                }
            }
            else
            {
                if (string.Equals(this.surfaceSortColName, layerAssignmentsDetail.Columns[1].Name))
                {
                    this.createMapperSurfaces = this.createMapperSurfaces.OrderByDescending(x => x.SurfaceOffset).ToList();
                }
                else if (string.Equals(this.surfaceSortColName, layerAssignmentsDetail.Columns[2].Name))
                {
                    this.createMapperSurfaces = this.createMapperSurfaces.OrderByDescending(x => x.SurfaceElevationOffset).ToList();
                }
            }
        }

        void SetCheckBoxes()
        {
            this.layerAssignmentsDetail.SuspendLayout();
            foreach (DataGridViewRow row in layerAssignmentsDetail.Rows)
            {
                var check = row.Cells[0] as DataGridViewCheckBoxCell;
                if (check.Value != check.FalseValue)
                {
                    check.Value = check.FalseValue;
                }
                row.Selected = false;
            }
            this.layerAssignmentsDetail.ResumeLayout();
        }

        private void PopulateSurfaceValue(CorridorMapperSurface surface)
        {
            DrawingSource.FromName(cmbDrawingSource.Text);
            foreach (DataGridViewRow row in subassemblyAssignments.SelectedRows)
            {
                var rowData = row.DataBoundItem as SubassemblyTargetData;
                if (rowData != null)
                {
                    if (rowData.ObjectHandles.Count > 0)
                    {
                        rowData.ObjectHandles.Clear();
                    }
                    var template = targetObjectSelectionList.FirstOrDefault(x => x.Name == cmbDrawingSource.Text);
                    rowData.ObjectHandles.Add(template.Handle);
                }
            }
        }

        private void ClearTargetValues()
        {
            foreach (DataGridViewRow row in subassemblyAssignments.SelectedRows)
            {
                var rowData = row.DataBoundItem as SubassemblyTargetData;
                if (rowData.ObjectHandles.Count > 0)
                {
                    rowData.ObjectHandles.Clear();
                }
            }
        }

        private void UpdateDataGridViews(Object sender, EventArgs e)
        {
            try
            {
                if (surfaceAssignments.Focused && surfaceAssignments != subassemblyAssignments)
                {
                    SetExpanderColors();
                    ShowHideAssignmentTabs();
                    SetChecksTrueFalse();
                    ShowHideAssignmentElements();
                    ShowHideSurfaceAssignmentElements();
                    ShowHideTargetAssignmentElements();
                    ShowHideOffsetAssignmentElements();
                    ShowHideMirrorAssignmentElements();
                    ShowHideLayerAssignmentElements();
                    surfaceAssignments.Refresh();
                }
                else if (surfaceAssignments.Focused && surfaceAssignments == subassemblyAssignments)
                {
                    layerAssignmentsDetail.Refresh();
                }
            }
            catch (Exception deEx)
            {
                Common.WriteError(deEx, "ConfigurationService.OpenInsideSingle Sys", this);
            }
        }

        private void SetExpanderColors()
        {
            foreach (DataGridViewRow row in surfaceAssignments.Rows)
            {
                if (surfaceAssignments == subassemblyAssignments)
                {
                    return;
                }
                if (row.Selected)
                {
                    (row.Cells[UiLiterals.Column_UsesExpander] as DataGridViewLinkCell).LinkColor = Color.White;
                }
                else
                {
                    (row.Cells[UiLiterals.Column_UsesExpander] as DataGridViewLinkCell).LinkColor = Color.DarkSlateGray;
                }
            }
            surfaceAssignments.Refresh();
        }

        private void ShowHideAssignmentTabs()
        {
            if (surfaceAssignments == subassemblyAssignments)
            {
                return;
            }
            if (surfaceAssignments.Rows.Count > 0 && surfaceAssignments.Rows[0].DataBoundItem is SubassemblyTargetData)
            {
                var allMirror = true;
                if (surfaceAssignments.SelectedRows.Count > 0)
                {
                    AssignmentMethod method = (AssignmentMethod)surfaceAssignments.SelectedRows[0].Cells[UiLiterals.Column_Method].Value;
                    for (int i = 1; i < surfaceAssignments.SelectedRows.Count; i++)
                    {
                        if ((surfaceAssignments.SelectedRows[i].DataBoundItem as SubassemblyTargetData).AssignmentMethod != method)
                        {
                            allMirror = false;
                        }
                    }
                    if (allMirror)
                    {
                        if (method == AssignmentMethod.Mirror)
                        {
                            tabControl1.Visible = false;
                            tabControl2.Visible = true;
                            LoadLayerAssignmentsDataSource();
                            ShowHideMirrorAssignmentElements();
                            ShowHideLayerAssignmentElements();
                        }
                        else
                        {
                            tabControl1.Visible = true;
                            tabControl2.Visible = false;
                            SetChecksTrueFalse();
                            ShowHideAssignmentElements();
                            ShowHideSurfaceAssignmentElements();
                            ShowHideTargetAssignmentElements();
                            ShowHideOffsetAssignmentElements();
                        }
                    }
                    else
                    {
                        tabControl1.Visible = false;
                        tabControl2.Visible = false;
                    }
                }
            }
            else
            {
                tabControl1.Visible = false;
                tabControl2.Visible = false;
            }
        }

        private void ShowHideAssignmentElements()
        {
            List<string> layers = new List<string>();
            foreach (DataGridViewRow row in surfaceAssignments.SelectedRows)
            {
                var rowData = row.DataBoundItem as SubassemblyTargetData;
                if (rowData != null && rowData.LayerFilters != null)
                {
                    List<string> uniqueLayers = new List<string>();
                    foreach (var layer in rowData.LayerFilters)
                    {
                        if (!uniqueLayers.Contains(layer))
                        {
                            uniqueLayers.Add(layer);
                        }
                    }
                    layers.AddRange(uniqueLayers);
                }
            }
            foreach (var group in layers.GroupBy(x => x))
            {
                var count = group.Count();
                if (count < surfaceAssignments.SelectedRows.Count)
                {
                    foreach (DataGridViewRow row in layerSurfaceCheckBoxTable.Rows)
                    {
                        var rowData = row.DataBoundItem as CorridorMapperLayer;
                        if (rowData.LayerName == group.FirstOrDefault())
                        {
                            rowData.CheckState = CheckState.Indeterminate;
                            row.Selected = true;
                            break;
                        }
                    }
                }
                else if (count == surfaceAssignments.SelectedRows.Count)
                {
                    foreach (DataGridViewRow row in layerSurfaceCheckBoxTable.Rows)
                    {
                        var rowData = row.DataBoundItem as CorridorMapperLayer;
                        if (rowData.LayerName == group.FirstOrDefault())
                        {
                            rowData.CheckState = CheckState.Checked;
                            row.Selected = true;
                            break;
                        }
                    }
                }
            }
            var allSelected = true;
            foreach (DataGridViewRow row in layerSurfaceCheckBoxTable.Rows)
            {
                var cmLayer = row.DataBoundItem as CorridorMapperLayer;
                if (cmLayer.CheckState == CheckState.Unchecked)
                {
                    allSelected = false;
                    break;
                }
            }
            layerSurfaceOffsetEditCheckbox.Checked = allSelected;
            layerSurfaceCheckBoxTable.Refresh();
        }
    }
}
