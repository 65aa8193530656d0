/*
 * Drives the corridor mapper setup form's buttons and corridor selection. Choosing a corridor,
 * from the list or by picking it in the drawing, loads that corridor's saved mapping data into the
 * surface, baseline and region combo boxes, then reloads the target, layer, style and object lists
 * and grids. Apply and OK build mapping data from the current target rows, can ask for
 * confirmation with the counts, assign targets through TargetMapping, and then save the mapping
 * data of every corridor. The pick buttons hide the form while the user selects a drawing object,
 * then add its name or description to the filters of the selected target rows. Each handler
 * catches exceptions and reports them through Common.ShowException with this form as owner.
 */
namespace TELBEZO.CIM.CorridorMapper
{
	public partial class SetupForm : global::System.Windows.Forms.Form
	{
		/// <summary>
		/// Resolves the corridor name to an ObjectId, stores that corridor's surfaces and rebinds
		/// the targets grid, then looks up the saved mapping data. Combo boxes, lists, grids and
		/// sort arrows are restored only when mapping data is found. Otherwise only the surfaces
		/// and the targets grid change, and the other controls keep their previous contents.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LoadCorridor(string corridorName)
		{
			global::TELBEZO.CIM.CorridorMapper.SetupForm.CorridorLoadState state = new global::TELBEZO.CIM.CorridorMapper.SetupForm.CorridorLoadState();
			global::Autodesk.AutoCAD.DatabaseServices.ObjectId o = global::TELBEZO.CIM.CorridorMapper.Classes.DrawingSource.GetCorridorId(corridorName);
			this.corridorSurfaces = global::TELBEZO.CIM.CorridorMapper.Classes.DrawingSource.GetCorridorSurfaces(o);
			this.targetsGrid.DataSource = this.BuildTargetsDataSource();
			// Mapping data is keyed by the string form of the corridor's ObjectId, not by the
			// corridor name.
			state.mappingData = this.mappingDataByCorridor[o.ToString()];
			bool flag = state.mappingData != null;
			if (flag)
			{
				this.corridorComboBox.SelectedItem = state.mappingData.CorridorName;
				this.LoadSurfaceComboBox(this.surfaceComboBox, global::TELBEZO.CIM.CorridorMapper.Classes.DrawingSource.GetCorridorSurfaces(o));
				// The cast requires LoadSurfaceComboBox to have bound a List of
				// CorridorMapperSurface. FirstOrDefault returns the first surface that
				// state.MatchesSurface accepts, or null if none does, which leaves no surface
				// selected.
				global::TELBEZO.CIM.CorridorMapper.Classes.CorridorMapperSurface corridorMapperSurface = global::System.Linq.Enumerable.FirstOrDefault<global::TELBEZO.CIM.CorridorMapper.Classes.CorridorMapperSurface>((global::System.Collections.Generic.IEnumerable<global::TELBEZO.CIM.CorridorMapper.Classes.CorridorMapperSurface>)(global::System.Collections.Generic.List<global::TELBEZO.CIM.CorridorMapper.Classes.CorridorMapperSurface>)this.surfaceComboBox.DataSource, new global::System.Func<global::TELBEZO.CIM.CorridorMapper.Classes.CorridorMapperSurface, bool>(state.MatchesSurface));
				this.surfaceComboBox.SelectedItem = corridorMapperSurface;
				// The baseline choices are the keys of BaselineRegionComboBoxFilters. Each key
				// maps to the region list that is loaded when that baseline is restored.
				this.LoadComboBoxFilters(this.baselineFilterComboBox, global::System.Linq.Enumerable.ToList<string>((global::System.Collections.Generic.IEnumerable<string>)state.mappingData.BaselineRegionComboBoxFilters.Keys));
				this.baselineFilterComboBox.Enabled = true;
				// Falls back to no baseline filter when the saved baseline is no longer offered or
				// is already the no-filter value. Region filtering is then disabled and reset,
				// because region choices come from a baseline. For example, if the saved baseline
				// was removed from the corridor, Contains is false and both combo boxes show their
				// no-filter entries.
				bool flag2 = !this.baselineFilterComboBox.Items.Contains(state.mappingData.BaselineFilter) || state.mappingData.BaselineFilter == MapperStatics.NoBaselineFilter;
				if (flag2)
				{
					this.baselineFilterComboBox.SelectedItem = MapperStatics.NoBaselineFilter;
					this.regionFilterComboBox.Enabled = false;
					this.regionFilterComboBox.SelectedItem = MapperStatics.NoRegionFilter;
				}
				else
				{
					this.baselineFilterComboBox.SelectedItem = state.mappingData.BaselineFilter;
					// The region choices are the list stored under the restored baseline, so each
					// baseline offers only its own regions.
					this.LoadComboBoxFilters(this.regionFilterComboBox, state.mappingData.BaselineRegionComboBoxFilters[state.mappingData.BaselineFilter]);
					this.regionFilterComboBox.Enabled = true;
					// Uses the same fallback as the baseline: a saved region that is missing or
					// already the no-filter value shows the no-region entry.
					bool flag3 = !this.regionFilterComboBox.Items.Contains(state.mappingData.RegionFilter) || state.mappingData.RegionFilter == MapperStatics.NoRegionFilter;
					if (flag3)
					{
						this.regionFilterComboBox.SelectedItem = MapperStatics.NoRegionFilter;
					}
					else
					{
						this.regionFilterComboBox.SelectedItem = state.mappingData.RegionFilter;
					}
				}
				// These reloads run only after every filter combo box has been restored, so any of
				// them that reads those selections sees the restored values.
				this.LoadTargetData();
				this.ApplyBaselineRegionFilter();
				this.LoadSubassemblyTypes();
				this.LoadCorridorTargets(o);
				this.LoadWidthOffsetTargets();
				this.LoadSlopeElevationTargets();
				this.LoadSurfaceTargets();
				this.LoadLayers();
				this.RefreshLayerFilterGrid();
				this.LoadStyles();
				this.RefreshStyleFilterGrid();
				this.LoadObjectFilters();
				this.UpdateSummary();
				// Restores the sort arrow on each of the three target grids from the stored sort
				// column and direction. A false ascending flag shows Descending.
				this.leftTargetsGridView.Columns[this.leftSortColumn].HeaderCell.SortGlyphDirection = ((!this.leftSortAscending) ? global::System.Windows.Forms.SortOrder.Descending : global::System.Windows.Forms.SortOrder.Ascending);
				this.rightTargetsGridView.Columns[this.rightSortColumn].HeaderCell.SortGlyphDirection = ((!this.rightSortAscending) ? global::System.Windows.Forms.SortOrder.Descending : global::System.Windows.Forms.SortOrder.Ascending);
				this.assemblyTargetsGridView.Columns[this.assemblySortColumn].HeaderCell.SortGlyphDirection = ((!this.assemblySortAscending) ? global::System.Windows.Forms.SortOrder.Descending : global::System.Windows.Forms.SortOrder.Ascending);
			}
		}

		/// <summary>
		/// Runs when the corridor selection changes. PickCorridorButton_Click also calls it
		/// directly. It loads the corridor, reformats the rows of both side grids, and refreshes
		/// assignment counts, button states and messages.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CorridorComboBox_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			try
			{
				this.LoadCorridor(this.corridorComboBox.Text);
				// Set only after LoadCorridor returns. If the load throws, the previously recorded
				// corridor name is kept.
				this.selectedCorridorName = this.corridorComboBox.Text;
				// Reformats every row because LoadCorridor replaced the data behind the grids.
				foreach (global::System.Windows.Forms.DataGridViewRow dataGridViewRow in (global::System.Collections.IEnumerable)this.leftTargetsGridView.Rows)
				{
					this.FormatTargetRow(dataGridViewRow);
				}
				this.leftTargetsGridView.Refresh();
				foreach (global::System.Windows.Forms.DataGridViewRow dataGridViewRow2 in (global::System.Collections.IEnumerable)this.rightTargetsGridView.Rows)
				{
					this.FormatTargetRow(dataGridViewRow2);
				}
				this.rightTargetsGridView.Refresh();
				this.UpdateAssignmentCounts();
				this.UpdateButtonStates();
				this.LoadMessages();
				this.messagesGridView.Refresh();
			}
			catch (global::System.Exception ex)
			{
				global::TELBEZO.CIM.CorridorMapper.Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14508), this);
			}
		}

		/// <summary>
		/// Reloads the corridor that is already selected. It does not update selectedCorridorName,
		/// the assignment counts, the button states or the messages, as the selection handler does.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RefreshButton_Click(object sender, global::System.EventArgs e)
		{
			try
			{
				// Commits any edit in progress before the reload replaces the grid contents.
				this.CommitGridEdits(sender, e);
				this.LoadCorridor(this.corridorComboBox.Text);
				foreach (global::System.Windows.Forms.DataGridViewRow dataGridViewRow in (global::System.Collections.IEnumerable)this.leftTargetsGridView.Rows)
				{
					this.FormatTargetRow(dataGridViewRow);
				}
				this.leftTargetsGridView.Refresh();
				foreach (global::System.Windows.Forms.DataGridViewRow dataGridViewRow2 in (global::System.Collections.IEnumerable)this.rightTargetsGridView.Rows)
				{
					this.FormatTargetRow(dataGridViewRow2);
				}
				this.rightTargetsGridView.Refresh();
			}
			catch (global::System.Exception ex)
			{
				global::TELBEZO.CIM.CorridorMapper.Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14556), this);
			}
		}

		/// <summary>
		/// Wraps a new list made by ToList from targetDataList. Adding rows to or removing rows
		/// from the binding list does not change targetDataList, but the SubassemblyTargetData
		/// items are the same objects.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private global::System.ComponentModel.BindingList<global::TELBEZO.CIM.CorridorMapper.SubassemblyTargetData> GetTargetDataBindingList()
		{
			return new global::System.ComponentModel.BindingList<global::TELBEZO.CIM.CorridorMapper.SubassemblyTargetData>(global::System.Linq.Enumerable.ToList<global::TELBEZO.CIM.CorridorMapper.SubassemblyTargetData>((global::System.Collections.Generic.IEnumerable<global::TELBEZO.CIM.CorridorMapper.SubassemblyTargetData>)this.targetDataList));
		}

		/// <summary>
		/// Shared by Apply and OK; the sender decides whether the form closes after assigning. The
		/// confirmation setting is read through UserSettings.Load on each click, so a changed
		/// setting takes effect without reopening the form.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyButton_Click(object sender, global::System.EventArgs e)
		{
			try
			{
				// Commits pending cell edits so they are included when the mapping data is built.
				this.CommitGridEdits(sender, e);
				global::TELBEZO.CIM.CorridorMapper.MappingData mappingData = this.BuildMappingData(this.GetTargetDataBindingList());
				bool defaultConfirmTargetsBeforeAssigning = global::TELBEZO.CIM.CorridorMapper.Classes.UserSettings.Load().DefaultConfirmTargetsBeforeAssigning;
				if (defaultConfirmTargetsBeforeAssigning)
				{
					global::TELBEZO.CIM.CorridorMapper.MapTargetsForm mapTargetsForm = new global::TELBEZO.CIM.CorridorMapper.MapTargetsForm();
					int newAssignmentCount;
					int missingMirrorAssignmentCount;
					int unmappedAssemblyTargetsCount;
					// Three counts are worked out from the built mapping data: new assignments,
					// missing mirror assignments and unmapped assembly targets. The confirmation
					// dialog shows them.
					this.CountAssignments(mappingData, out newAssignmentCount, out missingMirrorAssignmentCount, out unmappedAssemblyTargetsCount);
					mapTargetsForm.SetCounts(newAssignmentCount, missingMirrorAssignmentCount, unmappedAssemblyTargetsCount);
					// Only a Yes result assigns. Any other result, including closing the dialog,
					// leaves the targets unchanged and the setup form open.
					bool flag = mapTargetsForm.ShowDialog() == global::System.Windows.Forms.DialogResult.Yes;
					if (flag)
					{
						this.AssignTargets(mappingData);
						// The form closes only when the OK button raised the click; Apply leaves
						// it open for more edits.
						bool flag2 = (global::System.Windows.Forms.Button)sender == this.okButton;
						if (flag2)
						{
							this.Close();
						}
					}
					else
					{
						mapTargetsForm.Close();
					}
				}
				else
				{
					this.AssignTargets(mappingData);
					bool flag3 = (global::System.Windows.Forms.Button)sender == this.okButton;
					if (flag3)
					{
						this.Close();
					}
				}
			}
			catch (global::System.Exception ex)
			{
				global::TELBEZO.CIM.CorridorMapper.Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14628), this);
			}
		}

		/// <summary>
		/// Passes the mapping data, the map-both-sides choice, the target surfaces and the target
		/// objects to TargetMapping.AssignTargets. It then saves the mapping data of every
		/// corridor, not just the current one.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AssignTargets(global::TELBEZO.CIM.CorridorMapper.MappingData mappingData)
		{
			bool isMapBothSides = this.mapBothSidesCheckBox.Checked;
			global::TELBEZO.CIM.CorridorMapper.Classes.TargetMapping.AssignTargets(mappingData, isMapBothSides, this.targetSurfaces, this.targetObjects);
			this.StoreAllMappingData();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void StoreAllMappingData()
		{
			// For each corridor, cleans its target data through TargetMapping.CleanTargetData and
			// writes the form's width/offset and slope/elevation reference filters into it. It
			// then adds the pending target data that belongs to that corridor and saves the result
			// to the drawing.
			foreach (global::TELBEZO.CIM.CorridorMapper.MappingData mappingData in this.mappingDataByCorridor.Values)
			{
				mappingData.TargetData = global::TELBEZO.CIM.CorridorMapper.Classes.TargetMapping.CleanTargetData(mappingData.TargetData);
				// The same three width/offset and three slope/elevation filter values from the
				// form are written into every corridor. After a save, all corridors hold identical
				// reference tab filters under the same three keys.
				mappingData.WidthOffsetReferenceTabFilters[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9860)] = this.widthOffsetFilter1;
				mappingData.WidthOffsetReferenceTabFilters[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9874)] = this.widthOffsetFilter2;
				mappingData.WidthOffsetReferenceTabFilters[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8514)] = this.widthOffsetFilter3;
				mappingData.SlopeElevationReferenceTabFilters[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9860)] = this.slopeElevationFilter1;
				mappingData.SlopeElevationReferenceTabFilters[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9874)] = this.slopeElevationFilter2;
				mappingData.SlopeElevationReferenceTabFilters[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8514)] = this.slopeElevationFilter3;
				// Pending entries are matched to the corridor by name, not by ObjectId. They are
				// added after cleaning, so CleanTargetData never sees them in this pass.
				foreach (global::TELBEZO.CIM.CorridorMapper.SubassemblyTargetData subassemblyTargetData in global::TELBEZO.CIM.CorridorMapper.Classes.DrawingSource.PendingTargetData)
				{
					bool flag = subassemblyTargetData.CorridorName == mappingData.CorridorName;
					if (flag)
					{
						mappingData.TargetData.Add(subassemblyTargetData);
					}
				}
				global::TELBEZO.CIM.CorridorMapper.Classes.DrawingSource.SaveMappingData(mappingData);
			}
		}

		/// <summary>
		/// Sets DialogResult to Cancel before closing, so a caller that opened the form with
		/// ShowDialog receives Cancel.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CancelButton_Click(object sender, global::System.EventArgs e)
		{
			try
			{
				this.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
				this.Close();
			}
			catch (global::System.Exception ex)
			{
				global::TELBEZO.CIM.CorridorMapper.Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14664), this);
			}
		}

		/// <summary>
		/// Asks the user to pick a corridor in the drawing. A Null id means nothing was picked, and
		/// nothing changes.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PickCorridorButton_Click(object sender, global::System.EventArgs e)
		{
			this.CommitGridEdits(sender, e);
			try
			{
				global::Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = global::TELBEZO.CIM.CorridorMapper.Classes.DrawingSource.PromptForCorridor();
				bool flag = !objectId.Equals(global::Autodesk.AutoCAD.DatabaseServices.ObjectId.Null);
				if (flag)
				{
					// The corridor is opened read-only inside a transaction only to read its name
					// for the combo box.
					using (global::Autodesk.AutoCAD.DatabaseServices.Transaction transaction = global::TELBEZO.CIM.CorridorMapper.Commands.StartTransaction())
					{
						using (global::Autodesk.Civil.DatabaseServices.Corridor corridor = transaction.GetObject(objectId, global::Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as global::Autodesk.Civil.DatabaseServices.Corridor)
						{
							this.corridorComboBox.SelectedItem = corridor.Name;
							// Called explicitly because setting SelectedItem raises
							// SelectedIndexChanged only when the index actually changes. This way,
							// picking the corridor that is already selected still reloads it.
							this.CorridorComboBox_SelectedIndexChanged(this.corridorComboBox, global::System.EventArgs.Empty);
						}
					}
				}
			}
			catch (global::System.Exception ex)
			{
				global::TELBEZO.CIM.CorridorMapper.Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14686), this);
			}
		}

		/// <summary>
		/// A state object carries the form, the filtered selected types and the picked handle,
		/// which starts empty. PickObject runs while the form is hidden. The handle is then matched
		/// against targetObjects. If no target object matches, the filters are left alone and only
		/// the grid is refreshed.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PickObjectNameButton_Click(object sender, global::System.EventArgs e)
		{
			global::TELBEZO.CIM.CorridorMapper.SetupForm.ObjectNamePickState state = new global::TELBEZO.CIM.CorridorMapper.SetupForm.ObjectNamePickState();
			state.form = this;
			try
			{
				state.filteredSelectedTypes = this.GetFilteredSelectedTypes();
				state.handle = string.Empty;
				this.RunWithFormHidden(this, new global::System.Action(state.PickObject));
				global::TELBEZO.CIM.CorridorMapper.Classes.TargetObject targetObject = global::System.Linq.Enumerable.FirstOrDefault<global::TELBEZO.CIM.CorridorMapper.Classes.TargetObject>((global::System.Collections.Generic.IEnumerable<global::TELBEZO.CIM.CorridorMapper.Classes.TargetObject>)this.targetObjects, new global::System.Func<global::TELBEZO.CIM.CorridorMapper.Classes.TargetObject, bool>(state.MatchesHandle));
				bool flag = targetObject != null;
				if (flag)
				{
					foreach (global::System.Windows.Forms.DataGridViewRow dataGridViewRow in this.selectedTargetsGridView.SelectedRows)
					{
						global::TELBEZO.CIM.CorridorMapper.SubassemblyTargetData subassemblyTargetData = dataGridViewRow.DataBoundItem as global::TELBEZO.CIM.CorridorMapper.SubassemblyTargetData;
						// When the filter box shows Varies, each selected row's name filter is
						// replaced by the picked name. Otherwise the name is appended: a row with
						// an empty filter gets just the name, and a row with filter A gets A, then
						// a separator, then the new name.
						bool flag2 = this.objectNameFilterTextBox.Text == MapperStatics.Varies;
						if (flag2)
						{
							subassemblyTargetData.ObjectNameFilter = targetObject.Name;
						}
						else
						{
							subassemblyTargetData.ObjectNameFilter += (string.IsNullOrWhiteSpace(subassemblyTargetData.ObjectNameFilter) ? targetObject.Name : (fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14730) + targetObject.Name));
						}
						this.FormatTargetRow(dataGridViewRow);
					}
					// Updates the filter text boxes so they reflect the new row filters.
					this.UpdateFilterTextBoxes();
				}
				this.selectedTargetsGridView.Refresh();
			}
			catch (global::System.Exception ex)
			{
				global::TELBEZO.CIM.CorridorMapper.Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14738), this);
			}
		}

		/// <summary>
		/// Works like PickObjectNameButton_Click but uses the picked object's Description and each
		/// row's description filter. It follows the same replace-on-Varies and
		/// append-with-separator rules.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PickObjectDescriptionButton_Click(object sender, global::System.EventArgs e)
		{
			global::TELBEZO.CIM.CorridorMapper.SetupForm.ObjectDescriptionPickState state = new global::TELBEZO.CIM.CorridorMapper.SetupForm.ObjectDescriptionPickState();
			state.form = this;
			try
			{
				state.filteredSelectedTypes = this.GetFilteredSelectedTypes();
				state.handle = string.Empty;
				this.RunWithFormHidden(this, new global::System.Action(state.PickObject));
				global::TELBEZO.CIM.CorridorMapper.Classes.TargetObject targetObject = global::System.Linq.Enumerable.FirstOrDefault<global::TELBEZO.CIM.CorridorMapper.Classes.TargetObject>((global::System.Collections.Generic.IEnumerable<global::TELBEZO.CIM.CorridorMapper.Classes.TargetObject>)this.targetObjects, new global::System.Func<global::TELBEZO.CIM.CorridorMapper.Classes.TargetObject, bool>(state.MatchesHandle));
				bool flag = targetObject != null;
				if (flag)
				{
					foreach (global::System.Windows.Forms.DataGridViewRow dataGridViewRow in this.selectedTargetsGridView.SelectedRows)
					{
						global::TELBEZO.CIM.CorridorMapper.SubassemblyTargetData subassemblyTargetData = dataGridViewRow.DataBoundItem as global::TELBEZO.CIM.CorridorMapper.SubassemblyTargetData;
						bool flag2 = this.objectDescriptionFilterTextBox.Text == MapperStatics.Varies;
						if (flag2)
						{
							subassemblyTargetData.ObjectDescriptionFilter = targetObject.Description;
						}
						else
						{
							subassemblyTargetData.ObjectDescriptionFilter += (string.IsNullOrWhiteSpace(subassemblyTargetData.ObjectDescriptionFilter) ? targetObject.Description : (fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14730) + targetObject.Description));
						}
						this.FormatTargetRow(dataGridViewRow);
					}
					this.UpdateFilterTextBoxes();
				}
				this.selectedTargetsGridView.Refresh();
			}
			catch (global::System.Exception ex)
			{
				global::TELBEZO.CIM.CorridorMapper.Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14738), this);
			}
		}

		/// <summary>
		/// Adds each selected row's subassembly name as a filter on whichever tab is active: Layers
		/// or Styles. On any other tab it does nothing. Rows set to Mirror are skipped on both
		/// tabs.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void MatchSubassemblyNameButton_Click(object sender, global::System.EventArgs e)
		{
			try
			{
				bool flag = this.filterTabControl.SelectedTab == this.layersTabPage;
				if (flag)
				{
					foreach (global::System.Windows.Forms.DataGridViewRow dataGridViewRow in this.selectedTargetsGridView.SelectedRows)
					{
						global::TELBEZO.CIM.CorridorMapper.SetupForm.LayerMatchState state = new global::TELBEZO.CIM.CorridorMapper.SetupForm.LayerMatchState();
						state.targetData = (dataGridViewRow.DataBoundItem as global::TELBEZO.CIM.CorridorMapper.SubassemblyTargetData);
						// A layer filter is added only when the row is not Mirror, does not
						// already hold its subassembly name, and at least one corridor layer
						// passes state.MatchesLayer.
						bool flag2 = state.targetData.AssignmentMethod != global::TELBEZO.CIM.CorridorMapper.AssignmentMethod.Mirror && !state.targetData.LayerFilters.Contains(state.targetData.SubassemblyName) && global::System.Linq.Enumerable.Any<global::TELBEZO.CIM.CorridorMapper.Classes.CorridorMapperLayer>((global::System.Collections.Generic.IEnumerable<global::TELBEZO.CIM.CorridorMapper.Classes.CorridorMapperLayer>)this.corridorLayers, new global::System.Func<global::TELBEZO.CIM.CorridorMapper.Classes.CorridorMapperLayer, bool>(state.MatchesLayer));
						if (flag2)
						{
							state.targetData.LayerFilters.Add(state.targetData.SubassemblyName);
							this.FormatTargetRow(dataGridViewRow);
						}
					}
					this.selectedTargetsGridView.Refresh();
					// Reloads the layer list and its filter grid so the new filters are shown.
					this.LoadLayers();
					this.RefreshLayerFilterGrid();
				}
				else
				{
					bool flag3 = this.filterTabControl.SelectedTab == this.stylesTabPage;
					if (flag3)
					{
						foreach (global::System.Windows.Forms.DataGridViewRow dataGridViewRow2 in this.selectedTargetsGridView.SelectedRows)
						{
							global::TELBEZO.CIM.CorridorMapper.SubassemblyTargetData subassemblyTargetData = dataGridViewRow2.DataBoundItem as global::TELBEZO.CIM.CorridorMapper.SubassemblyTargetData;
							bool flag4 = subassemblyTargetData.AssignmentMethod != global::TELBEZO.CIM.CorridorMapper.AssignmentMethod.Mirror;
							if (flag4)
							{
								foreach (global::TELBEZO.CIM.CorridorMapper.Classes.CorridorMapperStyle corridorMapperStyle in this.corridorStyles)
								{
									// A style filter is the style type name,
									// MapperStatics.Seperator and the style name joined together.
									// The duplicate check and the added value use that same
									// string. So if a subassembly name matches styles under two
									// style types, the row gets two filters.
									bool flag5 = corridorMapperStyle.StyleName == subassemblyTargetData.SubassemblyName && !subassemblyTargetData.StyleFilters.Contains(corridorMapperStyle.StyleTypeName + MapperStatics.Seperator + corridorMapperStyle.StyleName);
									if (flag5)
									{
										subassemblyTargetData.StyleFilters.Add(corridorMapperStyle.StyleTypeName + MapperStatics.Seperator + corridorMapperStyle.StyleName);
										this.FormatTargetRow(dataGridViewRow2);
									}
								}
							}
						}
						this.selectedTargetsGridView.Refresh();
						// Reloads the style list and its filter grid so the new filters are shown.
						this.LoadStyles();
						this.RefreshStyleFilterGrid();
					}
				}
			}
			catch (global::System.Exception ex)
			{
				global::TELBEZO.CIM.CorridorMapper.Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14786), this);
			}
		}

		/// <summary>
		/// Delegates to CopyFilters. Any exception is shown in a dialog rather than leaving the
		/// event handler.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CopyFiltersButton_Click(object sender, global::System.EventArgs e)
		{
			try
			{
				this.CopyFilters();
			}
			catch (global::System.Exception ex)
			{
				global::TELBEZO.CIM.CorridorMapper.Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14814), this);
			}
		}

		/// <summary>
		/// Delegates to PasteFilters. Failures are reported the same way as for copy.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PasteFiltersButton_Click(object sender, global::System.EventArgs e)
		{
			try
			{
				this.PasteFilters();
			}
			catch (global::System.Exception ex)
			{
				global::TELBEZO.CIM.CorridorMapper.Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14874), this);
			}
		}

		/// <summary>
		/// Delegates to ClearFilters. Failures are reported the same way as for copy.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ClearFiltersButton_Click(object sender, global::System.EventArgs e)
		{
			try
			{
				this.ClearFilters();
			}
			catch (global::System.Exception ex)
			{
				global::TELBEZO.CIM.CorridorMapper.Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14928), this);
			}
		}

		/// <summary>
		/// Delegates to ImportSettings, showing any exception in a dialog owned by this form.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ImportButton_Click(object sender, global::System.EventArgs e)
		{
			try
			{
				this.ImportSettings();
			}
			catch (global::System.Exception ex)
			{
				global::TELBEZO.CIM.CorridorMapper.Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4548), this);
			}
		}

		/// <summary>
		/// Delegates to ExportSettings, showing any exception in a dialog owned by this form.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ExportButton_Click(object sender, global::System.EventArgs e)
		{
			try
			{
				this.ExportSettings();
			}
			catch (global::System.Exception ex)
			{
				global::TELBEZO.CIM.CorridorMapper.Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4592), this);
			}
		}
	}
}
