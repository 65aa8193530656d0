using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.CorridorMapper
{
    public partial class SetupForm
    {
        private void FillSourceAssemblyGrid()
        {
            try
            {
                dataGridViewAssembly.AutoGenerateColumns = false;
                DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = MapperStatics.Name,
                    HeaderText = MapperStatics.Name,
                    ReadOnly = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                };
                dataGridViewAssembly.Columns.Add(nameColumn);
                DataGridViewTextBoxColumn styleColumn = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = MapperStatics.Style,
                    HeaderText = MapperStatics.Style,
                    ReadOnly = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                };
                dataGridViewAssembly.Columns.Add(styleColumn);
                DataGridViewTextBoxColumn layerColumn = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = MapperStatics.Layer,
                    HeaderText = MapperStatics.Layer,
                    ReadOnly = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                };
                dataGridViewAssembly.Columns.Add(layerColumn);
            }
            catch (Exception ex)
            {
                Common.WriteToLog(ex, MapperStatics.FillSourceAssemblyGridExceptionMessage, this);
            }
        }

        private void FillTargetMappingGrid()
        {
            try
            {
                bindingSourceDataMappings = new BindingSource();
                FillTargetMappingGridComboBox();
                dataGridViewMappings.AutoGenerateColumns = false;
                dataGridViewMappings.DataSource = bindingSourceDataMappings;
                DataGridViewCheckBoxColumn selectColumn = new DataGridViewCheckBoxColumn
                {
                    Name = MapperStatics.ColumnNameSelect,
                    HeaderText = "",
                    Resizable = DataGridViewTriState.False,
                    Width = WidthDPI(25),
                    SortMode = DataGridViewColumnSortMode.Programmatic,
                    TrueValue = CheckState.Checked,
                    FalseValue = CheckState.Unchecked,
                    IndeterminateValue = CheckState.Indeterminate,
                    ThreeState = true
                };
                selectColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridViewMappings.Columns.Add(selectColumn);
                DataGridViewTextBoxColumn collapsedColumn = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = MapperStatics.Collapsed,
                    HeaderText = MapperStatics.HeaderCollapsed,
                    ReadOnly = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                };
                dataGridViewMappings.Columns.Add(collapsedColumn);
                DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = MapperStatics.TargetMappingName,
                    Name = MapperStatics.ColumnNameTargetMappingName,
                    HeaderText = MapperStatics.HeaderTargetMappingName,
                    ReadOnly = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    SortMode = DataGridViewColumnSortMode.Programmatic
                };
                dataGridViewMappings.Columns.Add(nameColumn);
                DataGridViewTextBoxColumn targetTypeColumn = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = MapperStatics.TargetType,
                    HeaderText = MapperStatics.HeaderTargetType,
                    ReadOnly = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                };
                dataGridViewMappings.Columns.Add(targetTypeColumn);

                DataGridViewTextBoxColumn mappingModeColumn = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = MapperStatics.MappingMode,
                    HeaderText = MapperStatics.HeaderMappingMode,
                    ReadOnly = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                };
                dataGridViewMappings.Columns.Add(mappingModeColumn);

                foreach (DataGridViewRow row in dataGridViewMappings.Rows)
                {
                    row.Cells[0].Value = selectColumn.FalseValue;
                }
            }
            catch (Exception ex)
            {
                Common.WriteToLog(ex, MapperStatics.FillTargetMappingGridExceptionMessage, this);
            }
        }

        private int WidthDPI(int desired)
        {
            return desired * MyDPI() / 96;
        }
        private int MyDPI()
        {
            return Convert.ToInt32(CreateGraphics().DpiX);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TabControl tabControl = (TabControl)sender;
                if (tabControl.SelectedTab == tabPageTargettoTAG)
                {
                    panelTargetTypes.Enabled = true;
                    UpdateTargetMappingsGridFormatting();
                    PopulateMembersInTargetAssemblyGrid();
                }
                else if (tabControl.SelectedTab == tabPageTargetTag2)
                {
                    panelTargetTypes.Enabled = true;
                    ChangeCorridorSelectionData();
                    PopulateTagCorridorDataGridView();
                }
                else if (tabControl.SelectedTab == tabPageCorridorApply)
                {
                    panelTargetTypes.Enabled = false;
                    FillProfileStyleDropDown();
                }

            }
            catch (Exception ex)
            {
                Common.WriteToLog(ex, MapperStatics.TabControlSelectedIndexChangedExceptions, this);
            }

        }

        private void tabControl1_Selecting(object sender, TabControlEventArgs e)
        {
            try
            {
                TabControl tabControl = (TabControl)sender;
                if (tabControl.SelectedTab == tabPageSurfaceTargets)
                {
                    CurrentMappingDataGridView = dataGridViewSurfaceTargets;
                    currentSourceSubassemblyDataGridView.Visible = false;
                    panelTarget2.Visible = true;
                    ModifyTargetMappingFormatting();
                    RefreshCorridorListBox();
                    SynchronizeTargetMappingSelection();
                }
                else if (tabControl.SelectedTab == tabPageWidthOffsetTargets)
                {
                    CurrentMappingDataGridView = dataGridViewTargettoTAG;
                    ClearMemberFilterSelection();
                    currentSourceSubassemblyDataGridView.Visible = true;
                    panelTarget2.Visible = false;
                    CreateMembersListFromAssemblyData();
                    PopulateSubassemblyMemberDataGrid();
                    FillCorridorComboBoxFilter();
                    SynchronizeTargetMappingSelection();
                    UpdateMemberGridFormatting();
                }
                else
                {
                    CurrentMappingDataGridView = dataGridViewSlopeTargets;
                    ClearMemberFilterSelection();
                    currentSourceSubassemblyDataGridView.Visible = true;
                    panelTarget2.Visible = false;
                    CreateMembersListFromAssemblyData();
                    PopulateSubassemblyMemberDataGrid();
                    FillCorridorComboBoxFilter();
                    SynchronizeTargetMappingSelection();
                    UpdateMemberGridFormatting();
                }
                FillTargetMappingGridComboBox();
                UpdateApplyButtonsFormatting();
                UpdateMappingSummary();
                dataGridViewMappings.Refresh();
            }
            catch (Exception ex)
            {
                Common.WriteToLog(ex, MapperStatics.TabControlSelectingExceptions, this);
            }
        }

        private void SynchronizeTargetMappingSelection()
        {
            List<DataGridViewRow> selectedRowList = CurrentMappingDataGridView.SelectedRows.OfType<DataGridViewRow>().ToList();
            CurrentMappingDataGridView.SelectionChanged -= dataGridViewMappings_SelectionChanged;
            CurrentMappingDataGridView.ClearSelection();

            var count = selectedRowList.Count;
            if (count == 0)
                CurrentMappingDataGridView.SelectionChanged += dataGridViewMappings_SelectionChanged;
            foreach (DataGridViewRow row in selectedRowList)
            {
                if (count == 1)
                    CurrentMappingDataGridView.SelectionChanged += dataGridViewMappings_SelectionChanged;
                CurrentMappingDataGridView.Rows[row.Index].Selected = true;
                count--;
                if (count == 0)
                    break;
            }
        }

        private MappingData CorridorTargetSubassemblyList(BindingList<SubassemblyTargetData> source)
        {
            foreach (MappingData mapping in MappingDictionary.Values)
            {
                mapping.TargetData = new BindingList<SubassemblyTargetData>();
                foreach (SubassemblyTargetData target in source)
                {
                    if ((target.CorridorName == mapping.CorridorName))
                    {
                        mapping.TargetData.Add(target);
                    }
                }
            }
            return MappingDictionary[Classes.DrawingSource.GetTargetMappingKey(dropDownListMappingNames.Text).ToString()];
        }

        private void RefreshUIDataGridContents()
        {
            bindingSourceTargetMappings.DataSource = GetTargetMappingData();
            dataGridViewTargetMappings.Refresh();

            bindingSourceCorridorApply.DataSource = GetCorridorApplyData();
            dataGridViewCorridorApply.Refresh();
        }

        private void GetMemberCounts(MappingData mapping, out int countsurface, out int countwidth, out int countslope)
        {
            countsurface = 0;
            countwidth = 0;
            countslope = 0;
            try
            {
                foreach (SubassemblyTargetData target in mapping.TargetData)
                {
                    if (target.TargetType == MapperStatics.TargetTypeSurface)
                    {
                        if (target.ObjectHandles.Count > 0)
                            countsurface++;
                    }
                    else if (target.TargetType == MapperStatics.TargetTypeWidthOffset)
                    {
                        countwidth += target.NumberOfTargets;
                    }
                    else if (target.TargetType == MapperStatics.TargetTypeSlopeElevation)
                    {
                        countslope += target.NumberOfTargets;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteToLog(ex, MapperStatics.GetMemberCountsExceptions, this);
            }
        }

        private List<Type> GetTargetMappingDataAcceptedTypes()
        {
            List<Type> typeList = new List<Type>();
            if (CurrentMappingDataGridView == dataGridViewTargettoTAG)
            {
                if (AcceptedTypesCivilBaseline.Contains(MapperStatics.AlignmentType))
                    typeList.Add(MapperStatics.AlignmentType);
                if (AcceptedTypesCivilBaseline.Contains(MapperStatics.FeatureLineType))
                    typeList.Add(MapperStatics.FeatureLineType);
                if (AcceptedTypesCivilBaseline.Contains(MapperStatics.PolylineType))
                    typeList.Add(MapperStatics.PolylineType);
                if (AcceptedTypesCivilBaseline.Contains(MapperStatics.SurveyFigureType))
                    typeList.Add(MapperStatics.SurveyFigureType);
            }
            else if (CurrentMappingDataGridView == dataGridViewSlopeTargets)
            {
                if (AcceptedTypesCivilBaseline.Contains(MapperStatics.FeatureLineType))
                    typeList.Add(MapperStatics.FeatureLineType);
                if (AcceptedTypesCivilBaseline.Contains(MapperStatics.Polyline3DType))
                    typeList.Add(MapperStatics.Polyline3DType);
                if (AcceptedTypesCivilBaseline.Contains(MapperStatics.ProfileType))
                    typeList.Add(MapperStatics.ProfileType);
                if (AcceptedTypesCivilBaseline.Contains(MapperStatics.SurveyFigureType))
                    typeList.Add(MapperStatics.SurveyFigureType);
            }
            else
            {
                typeList.Add(MapperStatics.GridSurfaceType);
                typeList.Add(MapperStatics.TinSurfaceType);
            }
            return typeList;
        }

        private List<string> GetTargetMappingDataAcceptedTypeNames(string target)
        {
            List<string> typeList = new List<string>();
            if (target == MapperStatics.TargetTypeWidthOffset)
            {
                foreach (Type mytype in AcceptedTypesCivilBaseline)
                {
                    if (mytype == MapperStatics.AlignmentType)
                        typeList.Add(MapperStatics.Alignment);
                    else if (mytype == MapperStatics.FeatureLineType)
                        typeList.Add(MapperStatics.FeatureLine);
                    else if (mytype == MapperStatics.PolylineType)
                        typeList.Add(MapperStatics.Polyline);
                    else if (mytype == MapperStatics.SurveyFigureType)
                        typeList.Add(MapperStatics.SurveyFigure);
                }
            }
            else if (target == MapperStatics.TargetTypeSlopeElevation)
            {
                foreach (Type mytype in AcceptedTypesCivilBaseline)
                {
                    if (mytype == MapperStatics.FeatureLineType)
                        typeList.Add(MapperStatics.FeatureLine);
                    else if (mytype == MapperStatics.Polyline3DType)
                        typeList.Add(MapperStatics.Polyline3d);
                    else if (mytype == MapperStatics.ProfileType)
                        typeList.Add(MapperStatics.Profile);
                    else if (mytype == MapperStatics.SurveyFigureType)
                        typeList.Add(MapperStatics.SurveyFigure);
                }
            }
            else
            {
                typeList.Add(MapperStatics.GridSurface);
                typeList.Add(MapperStatics.TinSurface);
            }
            return typeList;
        }

        private void MyMenuStripItem_Click(object sender, EventArgs e) //SetupForm
        {
            try
            {
                bindingSourceTargetMappings.DataSource = GetTargetMappingData();
                bindingSourceCorridorApply.DataSource = GetCorridorApplyData();
                if (menuStripTagging.Checked)
                {
                    foreach (DataGridViewRow row in dataGridViewTargettoTAG.Rows)
                    {
                        ClearRowFilters(row);
                    }
                    dataGridViewTargettoTAG.Refresh();
                    foreach (DataGridViewRow row in dataGridViewSlopeTargets.Rows)
                    {
                        ClearRowFilters(row);
                    }
                }
                else
                {
                    bool filtersExist = LayerFiltersExistInTargets();
                    if (filtersExist)
                    {
                        DialogResult result = MessageBox.Show(MapperStatics.SetupChangingModesWarning, MapperStatics.SetupChangingModes, MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            ToggleMenuMode(filtersExist);
                        }
                        else
                        {
                            menuStripTagging.Checked = true;
                        }
                    }
                    else
                    {
                        ToggleMenuMode(filtersExist);
                    }
                }

                SynchronizeTargetMappingSelection();
                UpdateTargetMappingsGridFormatting();
                PopulateMembersInTargetAssemblyGrid();
                dataGridViewTargetMappings.Columns[TargetMappingDataGridViewMappingName].HeaderCell.SortGlyphDirection = targetMappingDataSortReverse ?
                    SortOrder.Ascending : SortOrder.Descending;

                ChangeCorridorSelectionData();
                PopulateTagCorridorDataGridView();
                dataGridViewCorridorApply.Columns[CorridorDataGridViewCorridorName].HeaderCell.SortGlyphDirection = corridorDataSortReverse ?
                    SortOrder.Ascending : SortOrder.Descending;

                if (tabControl1.SelectedTab == tabPageCorridorApply)
                    dataGridViewCorridorApply_SelectionChanged(sender, e);

            }
            catch (Exception exept)
            {
                Common.WriteToLog(exept, MapperStatics.MyMenuStripItemMenuStripItemExceptions, this);//SetupForm
            }
        }

        private bool LayerFiltersExistInTargets()
        {
            bool result = true;
            List<SubassemblyTargetData> filteredTargets = new List<SubassemblyTargetData>();

            foreach (SubassemblyTargetData target in dataCollectiveList.List)
            {
                string layer = target.LayerFilters.FirstOrDefault(p => p != null);
                string style = target.StyleFilters.FirstOrDefault(p => p != null);
                if (layer != null || style != null)
                {
                    filteredTargets.Add(target);
                }
            }
            foreach (SubassemblyTargetData target in dataCurrentList.List)
            {
                string layer = target.LayerFilters.FirstOrDefault(p => p != null);
                string style = target.StyleFilters.FirstOrDefault(p => p != null);
                if (layer != null || style != null)
                {
                    filteredTargets.Add(target);
                }
            }

            if (filteredTargets.Count == 0)
                result = false;
            return result;
        }

    }

}
