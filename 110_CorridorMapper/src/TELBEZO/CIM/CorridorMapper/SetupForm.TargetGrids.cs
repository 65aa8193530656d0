/*
 * Drives the corridor setup dialog. Choosing a corridor fills the baseline and region choices and
 * three target grids, and each grid row pairs a subassembly target with a layer and a count of
 * matching objects. LoadCorridorData is the hub: the corridor, baseline and subassembly change
 * handlers all call it, and only the corridor change also restores a saved mapping. Row edits flow
 * through RefreshTargetGrid and RebuildPointDistances, which recount every row in dataGridViews
 * with one shared point cache. BuildMappingData and ApplyMappingData convert between the grids and
 * MappingData, and OpenMappingDialog shows statistics for that data before handing it to
 * Commands.ApplyMapping.
 */
namespace TELBEZO.CIM.CorridorMapper
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class SetupForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the dialog from the corridor combo outward: baselines for the named corridor,
        /// then regions for the chosen baseline, then the subassembly targets for that corridor,
        /// baseline and region text. When loadSavedMapping is true and Commands.LoadMapping returns
        /// a mapping for the corridor, its baseline, region, check box and layer choices are laid
        /// over the fresh grids; a null result leaves the defaults. Any exception is reported
        /// through Common.HandleException with this form as owner instead of reaching the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadCorridorData(bool loadSavedMapping)
        {
            try
            {
                // Picking none clears the grids and disables the dependent combos, so no corridor
                // lookup is attempted for an empty choice.
                if (corridorCombo.Text == MapperStatics.none)
                {
                    ClearSelections();
                    return;
                }
                Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = Commands.GetCorridorId(corridorCombo.Text);
                LoadBaselines(objectId);
                baselineCombo.Enabled = true;
                // The region combo must be settled here, either reset to none or reloaded, because
                // the target query below reads regionComboBox.Text.
                if (baselineCombo.Text == MapperStatics.none)
                {
                    regionComboBox.Text = MapperStatics.none;
                    regionComboBox.Enabled = false;
                }
                else
                {
                    Autodesk.Civil.DatabaseServices.Baseline baseline = Commands.GetBaseline(baselineCombo.Text, objectId);
                    LoadRegions(baseline);
                    regionComboBox.Enabled = true;
                }
                // Targets are fetched by display text, not by id, so the three combos have to hold
                // names that Commands can resolve.
                Autodesk.Civil.DatabaseServices.SubassemblyTargetInfoCollection subassemblyTargetInfoCollection = Commands.GetTargetsForMapping(corridorCombo.Text, baselineCombo.Text, regionComboBox.Text);
                LoadSubassemblyTargets(subassemblyTargetInfoCollection);
                if (loadSavedMapping)
                {
                    MappingData mappingData = Commands.LoadMapping(objectId);
                    if (mappingData != null)
                    {
                        ApplyMappingData(mappingData);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(8730), this);
            }
        }
        /// <summary>
        /// Grids are emptied before the baseline and region combos are reset and disabled, leaving
        /// the form in the same state as a corridor choice of none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ClearSelections()
        {
            try
            {
                ClearTargetGrids();
                baselineCombo.Text = MapperStatics.none;
                baselineCombo.Enabled = false;
                regionComboBox.Text = MapperStatics.none;
                regionComboBox.Enabled = false;
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(8794), this);
            }
        }
        /// <summary>
        /// Lets the user pick a corridor in the drawing; a Null id leaves the combo as it was. The
        /// picked object is opened read-only inside a transaction only to read its name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PickCorridor(object sender, System.EventArgs e)
        {
            try
            {
                Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = Commands.PromptForCorridor();
                if (!objectId.Equals(Autodesk.AutoCAD.DatabaseServices.ObjectId.Null))
                {
                    using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = Commands.StartTransaction2())
                    {
                        // If the picked object is not a corridor the as cast yields null, reading
                        // Name throws, and the catch below reports it.
                        using (Autodesk.Civil.DatabaseServices.Corridor corridor = transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Corridor)
                        {
                            // Going through none first makes the final assignment a real text
                            // change even when the same corridor is picked again, so a handler
                            // tied to the combo's text runs for the new value.
                            corridorCombo.Text = MapperStatics.none;
                            corridorCombo.Text = corridor.Name;
                            transaction.Commit();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(8844), this);
            }
        }
        /// <summary>
        /// A corridor change reloads everything and restores the mapping saved for that corridor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCorridorComboChanged(object sender, System.EventArgs e)
        {
            try
            {
                LoadCorridorData(true);
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(8888), this);
            }
        }
        /// <summary>
        /// Reloads without the saved mapping, because ApplyMappingData would write the stored
        /// baseline and region back over the one the user just chose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnBaselineComboChanged(object sender, System.EventArgs e)
        {
            try
            {
                LoadCorridorData(false);
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(8888), this);
            }
        }
        /// <summary>
        /// Same reload as a baseline change, again skipping the saved mapping so the current combo
        /// choices stay.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSubassemblyComboChanged(object sender, System.EventArgs e)
        {
            try
            {
                LoadCorridorData(false);
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(8888), this);
            }
        }
        /// <summary>
        /// The three grid handlers differ only in the grid they pass; the third refreshes
        /// slopeElevationGrid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFirstTargetGridChanged(object sender, System.EventArgs e)
        {
            try
            {
                RefreshTargetGrid(firstTargetGrid);
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(8938), this);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSecondTargetGridChanged(object sender, System.EventArgs e)
        {
            try
            {
                RefreshTargetGrid(secondTargetGrid);
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(8938), this);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnThirdTargetGridChanged(object sender, System.EventArgs e)
        {
            try
            {
                RefreshTargetGrid(slopeElevationGrid);
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(8938), this);
            }
        }
        /// <summary>
        /// For each row whose second cell names an existing layer, ApplyLayerToRow selects that
        /// layer in the row's combo; isPopulating is raised for the loop and lowered before the
        /// recount. RebuildPointDistances then recounts rows in every grid of dataGridViews, not
        /// just this one, and Update repaints the grid right away. A row whose second cell is null
        /// throws at ToString, which the calling handler reports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshTargetGrid(System.Windows.Forms.DataGridView grid)
        {
            isPopulating = true;
            foreach (System.Windows.Forms.DataGridViewRow dataGridViewRow in grid.Rows)
            {
                if (Commands.LayerExists(dataGridViewRow.Cells[1].Value.ToString()))
                {
                    ApplyLayerToRow(dataGridViewRow);
                }
            }
            isPopulating = false;
            RebuildPointDistances();
            grid.Update();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool CellHasLayerOption(string layerName, System.Windows.Forms.DataGridViewComboBoxCell cell)
        {
            // Looks only in the cell's Items collection, whereas AddLayerOption reads and extends
            // the List<string> bound as the cell's DataSource.
            if (cell.Items.Contains(layerName))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Expects the combo cell's DataSource to be a List&lt;string&gt;; another type throws
        /// InvalidCastException. The value is cleared before the source is detached so the cell
        /// never holds a value missing from its list. The list is detached and reattached because
        /// List&lt;string&gt; raises no change notifications, so the cell only sees the new entry
        /// after rebinding. A name already in the list is not added twice, and in both cases it
        /// ends up selected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddLayerOption(string layerName, System.Windows.Forms.DataGridViewRow row)
        {
            System.Windows.Forms.DataGridViewComboBoxCell dataGridViewComboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell)row.Cells[comboColumn];
            System.Collections.Generic.List<string> list = (System.Collections.Generic.List<string>)dataGridViewComboBoxCell.DataSource;
            dataGridViewComboBoxCell.Value = null;
            dataGridViewComboBoxCell.DataSource = null;
            if (!list.Contains(layerName))
            {
                list.Add(layerName);
            }
            dataGridViewComboBoxCell.DataSource = list;
            dataGridViewComboBoxCell.Value = layerName;
        }
        /// <summary>
        /// Treats the row's subassembly name as a layer name. If a layer of that name exists and
        /// the corridor combo resolves to a real corridor, the combo selects that layer, adding it
        /// to the options first when needed; for example subassembly "Lane" with an existing layer
        /// "Lane" ends with "Lane" selected. Otherwise the row is reset to none with renames locked
        /// and its count blanked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyLayerToRow(System.Windows.Forms.DataGridViewRow row)
        {
            string text = row.Cells[subassemblyColumn].Value.ToString();
            row.Cells[assemblyGroupColumn].Value.ToString();
            Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = Commands.GetCorridorId(corridorCombo.Text);
            if (Commands.LayerExists(text) && !objectId.Equals(Autodesk.AutoCAD.DatabaseServices.ObjectId.Null))
            {
                // AddLayerOption also selects the value, so the early return skips the plain
                // assignment below.
                if (!CellHasLayerOption(text, (System.Windows.Forms.DataGridViewComboBoxCell)row.Cells[comboColumn]))
                {
                    AddLayerOption(text, row);
                    return;
                }
                row.Cells[comboColumn].Value = text;
                return;
            }
            else
            {
                row.Cells[comboColumn].Value = MapperStatics.none;
                DisableRenameOptions(row);
                row.Cells[countColumn].Value = "";
                return;
            }
        }
        /// <summary>
        /// Resets every row of the grid to none, locks both rename check boxes and blanks the
        /// count; unlike ApplyLayerToRow, no corridor or layer check is made and no recount
        /// follows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ClearLayerValues(System.Windows.Forms.DataGridView grid)
        {
            foreach (System.Windows.Forms.DataGridViewRow dataGridViewRow in grid.Rows)
            {
                dataGridViewRow.Cells[comboColumn].Value = MapperStatics.none;
                DisableRenameOptions(dataGridViewRow);
                dataGridViewRow.Cells[countColumn].Value = "";
            }
        }
        /// <summary>
        /// The three clear handlers differ only in the grid they reset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFirstTargetGridCleared(object sender, System.EventArgs e)
        {
            try
            {
                ClearLayerValues(firstTargetGrid);
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(8966), this);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSecondTargetGridCleared(object sender, System.EventArgs e)
        {
            try
            {
                ClearLayerValues(secondTargetGrid);
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(8966), this);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnThirdTargetGridCleared(object sender, System.EventArgs e)
        {
            try
            {
                ClearLayerValues(slopeElevationGrid);
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(8966), this);
            }
        }
        /// <summary>
        /// Builds the mapping from the grids, shows its target counts by type and its rename counts
        /// in a MainForm dialog, and applies the mapping only when that dialog returns Yes. The
        /// same-side flag passed to ApplyMapping comes from the saved application settings, while
        /// the form's check box only travels in mappingData.IsDefault. Afterwards the close button
        /// closes this form, and any other sender reloads the corridor data as a corridor change
        /// would. A sender that is not a Button fails the cast and is reported by the catch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenMappingDialog(object sender, System.EventArgs e)
        {
            try
            {
                MappingData mappingData = BuildMappingData();
                MainForm mainForm = new MainForm();
                Commands.CountTargetsByType(mappingData, out int typeCount1, out int typeCount2, out int typeCount3);
                Commands.CountRenames(mappingData, out int renameCount1, out int renameCount2);
                mainForm.ShowStatistics(typeCount1, typeCount2, typeCount3, renameCount1, renameCount2);
                if (mainForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    Commands.ApplyMapping(mappingData, TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.AssignSameSideTargets);
                }
                if ((object)(System.Windows.Forms.Button)sender == closeButton)
                {
                    Close();
                    return;
                }
                OnCorridorComboChanged(null, null);
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(9004), this);
            }
        }
        /// <summary>
        /// Marks the result as Cancel before closing, so a caller showing this form with ShowDialog
        /// sees Cancel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCancelClicked(object sender, System.EventArgs e)
        {
            try
            {
                base.DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(9040), this);
            }
        }
        /// <summary>
        /// Recounts every row of every grid in dataGridViews, in order. One dictionary is created
        /// per rebuild and handed to each row's count query, so all rows of one pass share it and
        /// nothing carries over from an earlier pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RebuildPointDistances()
        {
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<TELBEZO.CIM.CorridorMapper.PointAtDistance>> dictionary = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<TELBEZO.CIM.CorridorMapper.PointAtDistance>>();
            foreach (System.Windows.Forms.DataGridView dataGridView in dataGridViews)
            {
                foreach (System.Windows.Forms.DataGridViewRow dataGridViewRow in dataGridView.Rows)
                {
                    UpdateRowPointCount(dataGridViewRow, dictionary);
                }
            }
        }
        /// <summary>
        /// First decides the rename check boxes: they unlock for a real layer choice, and they lock
        /// with the count blanked for none or for either of the two resource-string values. The
        /// count is then queried for any value other than none while the corridor resolves, so for
        /// one of the resource-string values the boxes stay locked but the blank count is
        /// overwritten. The count shown is the size of the collection SelectTargetObjects returns
        /// for the row's layer, group, subassembly and target type within the selected corridor,
        /// baseline and region.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateRowPointCount(System.Windows.Forms.DataGridViewRow row, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<TELBEZO.CIM.CorridorMapper.PointAtDistance>> pointCache)
        {
            System.Windows.Forms.DataGridViewTextBoxCell dataGridViewTextBoxCell = (System.Windows.Forms.DataGridViewTextBoxCell)row.Cells[countColumn];
            string text = GetRowComboValue(row);
            if (!(text == MapperStatics.none) && !(text == ResourceStrings.StringLookup.GetString(2346)) && !(text == ResourceStrings.StringLookup.GetString(9062)))
            {
                EnableRenameOptions(row);
            }
            else
            {
                dataGridViewTextBoxCell.Value = "";
                DisableRenameOptions(row);
            }
            // When the corridor name does not resolve to an id and the value is not none, the
            // count cell keeps whatever it held before.
            Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = Commands.GetCorridorId(corridorCombo.Text);
            if (text != MapperStatics.none && !objectId.Equals(Autodesk.AutoCAD.DatabaseServices.ObjectId.Null))
            {
                TargetData targetData = ReadTargetData(row);
                dataGridViewTextBoxCell.Value = Commands.SelectTargetObjects(corridorCombo.Text, baselineCombo.Text, regionComboBox.Text, pointCache, targetData.LayerName, assignSameSideCheckBox.Checked, targetData.AssemblyGroupName, targetData.SubassemblyName, targetData.TargetType).Count;
            }
        }
        /// <summary>
        /// Captures the form as MappingData: corridor name in FileName, baseline in Title, region
        /// in Notes and the same-side check box in IsDefault, then one TargetData per row of every
        /// grid in dataGridViews order. ApplyMappingData reads Title, Notes and IsDefault back with
        /// the same pairing, so the two must change together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private MappingData BuildMappingData()
        {
            MappingData mappingData = new MappingData();
            mappingData.FileName = corridorCombo.Text;
            mappingData.Title = baselineCombo.Text;
            mappingData.Notes = regionComboBox.Text;
            mappingData.IsDefault = assignSameSideCheckBox.Checked;
            System.Collections.Generic.List<TargetData> list = new System.Collections.Generic.List<TargetData>();
            foreach (System.Windows.Forms.DataGridView dataGridView in dataGridViews)
            {
                foreach (System.Windows.Forms.DataGridViewRow dataGridViewRow in dataGridView.Rows)
                {
                    list.Add(ReadTargetData(dataGridViewRow));
                }
            }
            mappingData.Targets = list;
            return mappingData;
        }
        /// <summary>
        /// Reads one row as TargetData. TargetType is the owning grid's Tag, so it records which
        /// grid the row came from, and it is null when that Tag is not a string. Null text cells
        /// throw at ToString, while null rename cells read as false through Convert.ToBoolean.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TargetData ReadTargetData(System.Windows.Forms.DataGridViewRow row)
        {
            return new TargetData
            {
                AssemblyGroupName = row.Cells[assemblyGroupColumn].Value.ToString(),
                SubassemblyName = row.Cells[subassemblyColumn].Value.ToString(),
                RenameSubassembly = System.Convert.ToBoolean(row.Cells[renameSubassemblyColumn].Value),
                TargetType = (row.DataGridView.Tag as string),
                DisplayName = row.Cells[displayNameColumn].Value.ToString(),
                LayerName = row.Cells[comboColumn].Value.ToString(),
                RenameLayer = System.Convert.ToBoolean(row.Cells[optionCheckColumn].Value)
            };
        }
        /// <summary>
        /// Restores a saved mapping onto freshly loaded grids. The combos and check box are set
        /// first. Each saved target whose layer still exists is then matched against every row by
        /// assembly group, subassembly and target type, compared case-insensitively, so
        /// "Group1"/"LANE" matches a row showing "group1"/"Lane" in a grid of the same type. Only
        /// the layer choice is restored: saved rename flags and display names are not applied, and
        /// targets whose layer is gone leave their rows as loaded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyMappingData(MappingData mapping)
        {
            try
            {
                baselineCombo.Text = mapping.Title;
                regionComboBox.Text = mapping.Notes;
                assignSameSideCheckBox.Checked = mapping.IsDefault;
                // Every row is read once per saved target, so the work grows with targets times
                // rows.
                foreach (TargetData targetData in mapping.Targets)
                {
                    if (Commands.LayerExists(targetData.LayerName))
                    {
                        foreach (System.Windows.Forms.DataGridView dataGridView in dataGridViews)
                        {
                            foreach (System.Windows.Forms.DataGridViewRow dataGridViewRow in dataGridView.Rows)
                            {
                                TargetData targetData2 = ReadTargetData(dataGridViewRow);
                                if (System.String.Equals(targetData.AssemblyGroupName, targetData2.AssemblyGroupName, System.StringComparison.InvariantCultureIgnoreCase) && System.String.Equals(targetData.SubassemblyName, targetData2.SubassemblyName, System.StringComparison.InvariantCultureIgnoreCase) && System.String.Equals(targetData.TargetType, targetData2.TargetType, System.StringComparison.InvariantCultureIgnoreCase))
                                {
                                    System.Windows.Forms.DataGridViewComboBoxCell dataGridViewComboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell)dataGridViewRow.Cells[comboColumn];
                                    // A layer absent from the options is added and selected; one
                                    // already present is only selected.
                                    if (!dataGridViewComboBoxCell.Items.Contains(targetData.LayerName))
                                    {
                                        AddLayerOption(targetData.LayerName, dataGridViewRow);
                                    }
                                    else
                                    {
                                        dataGridViewComboBoxCell.Value = targetData.LayerName;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(9084), this);
            }
        }
        /// <summary>
        /// Removes all rows from the three grids named here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ClearTargetGrids()
        {
            firstTargetGrid.Rows.Clear();
            secondTargetGrid.Rows.Clear();
            slopeElevationGrid.Rows.Clear();
        }
        /// <summary>
        /// Unchecks and locks both rename boxes. EnableRenameOptions only unlocks them, so a box
        /// cleared here stays unchecked until the user ticks it again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DisableRenameOptions(System.Windows.Forms.DataGridViewRow row)
        {
            row.Cells[renameSubassemblyColumn].Value = false;
            row.Cells[renameSubassemblyColumn].ReadOnly = true;
            row.Cells[optionCheckColumn].Value = false;
            row.Cells[optionCheckColumn].ReadOnly = true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EnableRenameOptions(System.Windows.Forms.DataGridViewRow row)
        {
            row.Cells[renameSubassemblyColumn].ReadOnly = false;
            row.Cells[optionCheckColumn].ReadOnly = false;
        }
        /// <summary>
        /// Calls ShowOptions when the form loads and reports any failure with the form as owner.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFormLoad(object sender, System.EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, ResourceStrings.StringLookup.GetString(7266), this);
            }
        }
    }
}
