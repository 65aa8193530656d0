/*
 * Keeps the style grid, the baseline grid and four filter combo boxes in step with whichever rows
 * are selected in styleFilterDataGrid. Each sync method reads SelectedRows, groups the values it
 * finds, and compares each group's size to the selection count: equal means every selected row
 * shares the value (Checked, or its text shown), smaller means only some do (Indeterminate, or a
 * combo error). LoadComboBoxFilters reconciles a combo box's items with a new list and sizes its
 * drop-down. The corridor toolstrip handler stores the form's current settings in MapDataLogFile,
 * keyed by the corridor ObjectId string. UpdateFormWithMappingData reads an entry back into the
 * controls and objectTypes, then calls GatherAvailableDataForCorridor.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.CorridorMapper.Classes;
using TELBEZO.Util.CommonDialogs;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.CorridorMapper
{
    public partial class SetupForm : Form
    {
        #region Update DataGridView Checks

        /// <summary>
        /// Marks each style in styleSelectDataGrid as Checked when every selected filter row uses
        /// it, or Indeterminate when only some do, then updates the select-all box. Rows whose
        /// style no selected row uses keep whatever CheckState they already had.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetStyleItems()
        {
            // Holds every selected row's style strings, with duplicates removed within each row.
            // The number of times a style appears therefore equals the number of selected rows
            // that use it.
            List<string> gridStyleFilters = new List<string>();

            foreach (DataGridViewRow row in styleFilterDataGrid.SelectedRows)
            {
                if (row.DataBoundItem is SubassemblyTargetData data &&  data.StyleFilters != null)
                {
                    // Duplicates are removed per row so one row can't count twice. A row holding
                    // "A|B" twice adds "A|B" only once.
                    List<string> distinctGridStyleFilters = new List<string>();

                    foreach (string style in data.StyleFilters)
                    {
                        if (!distinctGridStyleFilters.Contains(style))
                        {
                            distinctGridStyleFilters.Add(style);
                        }
                    }

                    gridStyleFilters.AddRange(distinctGridStyleFilters);
                }
            }


            // Example: with 3 rows selected, a style found in 2 of them forms a group of 2 and
            // becomes Indeterminate. A style found in all 3 forms a group of 3 and becomes
            // Checked.
            foreach (var group in gridStyleFilters.GroupBy(x => x))
            {
                // The stored key is split on the separator. Part 0 is matched against
                // StyleTypeName and part 1 against StyleName.
                string[] style = group.FirstOrDefault().Split(Convert.ToChar(MapperStatics.Seperator));

                if (group.Count() < styleFilterDataGrid.SelectedRows.Count)
                {
                    foreach (DataGridViewRow row in styleSelectDataGrid.Rows)
                    {
                        if (row.DataBoundItem is CorridorMapperStyle ud &&
                            ud.StyleTypeName == style[0] & ud.StyleName == style[1])
                        {
                            ud.CheckState = CheckState.Indeterminate;
                            row.Selected = true;
                            // Only the first grid row that matches is updated.
                            break;
                        }
                    }
                }
                else if (group.Count() == styleFilterDataGrid.SelectedRows.Count)
                {
                    // Every selected row carries this style, so the matching grid row is fully
                    // checked.
                    foreach (DataGridViewRow row in styleSelectDataGrid.Rows)
                    {
                        if (row.DataBoundItem is CorridorMapperStyle ud &&
                            ud.StyleTypeName == style[0] & ud.StyleName == style[1])
                        {
                            ud.CheckState = CheckState.Checked;
                            row.Selected = true;
                            break;
                        }
                    }
                }
            }

            // Select-all ends up checked only when no bound style row is Unchecked. Indeterminate
            // rows count as not unchecked, so one Indeterminate row and no Unchecked ones still
            // leave it checked.
            bool checkBoxSelectAllChecked = true;

            foreach (DataGridViewRow row in styleSelectDataGrid.Rows)
            {
                if (row.DataBoundItem is CorridorMapperStyle ud &&
                    ud.CheckState == CheckState.Unchecked)
                {
                    checkBoxSelectAllChecked = false;
                    break;
                }
            }

            checkBoxSelectAll.Checked = checkBoxSelectAllChecked;
            // CheckState is changed on the bound objects rather than on the grid cells, so the
            // grid is repainted to show the new values.
            styleSelectDataGrid.Refresh();
        }

        /// <summary>
        /// Fills the four filter combo boxes from the selected filter rows. A box gets the shared
        /// value when all rows agree; otherwise SetComboBoxError is called on it. With no rows
        /// selected, none of the boxes change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetTargetValues()
        {
            // Each of these four lists gets one entry per selected row, so each list's length
            // matches the selection when every row is bound to SubassemblyTargetData.
            List<string> objectName = new List<string>();
            List<string> objectDescription = new List<string>();
            List<string> objectNameCommitted = new List<string>();
            List<string> objectDescriptionCommitted = new List<string>();

            foreach (DataGridViewRow row in styleFilterDataGrid.SelectedRows)
            {
                if (row.DataBoundItem is SubassemblyTargetData data)
                {
                    objectName.Add(data.ObjectNameFilter);
                    objectDescription.Add(data.ObjectDescriptionFilter);
                    objectNameCommitted.Add(data.CommittedObjectNameFilter);
                    objectDescriptionCommitted.Add(data.CommittedObjectDescriptionFilter);
                }
            }


            // When every row agrees there is exactly one group, and its size equals the selection
            // count. Example: values "a","a","b" with 3 rows selected give group "a" of size 2,
            // which is under 3, so the box is flagged. The loop then stops, leaving "b" unchecked.
            foreach (var group in objectName.GroupBy(x => x))
            {
                if (group.Count() < styleFilterDataGrid.SelectedRows.Count)
                {
                    SetComboBoxError(objectNameUnCommittedFilter);
                    break;
                }
                else if (group.Count() == styleFilterDataGrid.SelectedRows.Count)
                {
                    // Text is written only when the value is shared by every selected row.
                    objectNameUnCommittedFilter.Text = group.First();
                }
            }

            // Same rule as above, applied to the description filter.
            foreach (var group in objectDescription.GroupBy(x => x))
            {
                if (group.Count() < styleFilterDataGrid.SelectedRows.Count)
                {
                    SetComboBoxError(objectDescriptionUnCommittedFilter);
                    break;
                }
                else if (group.Count() == styleFilterDataGrid.SelectedRows.Count)
                {
                    objectDescriptionUnCommittedFilter.Text = group.First();
                }
            }

            // Same rule, applied to the committed name filter.
            foreach (var group in objectNameCommitted.GroupBy(x => x))
            {
                if (group.Count() < styleFilterDataGrid.SelectedRows.Count)
                {
                    SetComboBoxError(objectNameCommittedFilter);
                    break;
                }
                else if (group.Count() == styleFilterDataGrid.SelectedRows.Count)
                {
                    objectNameCommittedFilter.Text = group.First();
                }
            }

            // Same rule, applied to the committed description filter.
            foreach (var group in objectDescriptionCommitted.GroupBy(x => x))
            {
                if (group.Count() < styleFilterDataGrid.SelectedRows.Count)
                {
                    SetComboBoxError(objectDescriptionCommittedFilter);
                    break;
                }
                else if (group.Count() == styleFilterDataGrid.SelectedRows.Count)
                {
                    objectDescriptionCommittedFilter.Text = group.First();
                }
            }
        }

        /// <summary>
        /// Checks baseline rows to match the SourceTargetData of the selected filter rows. Checked
        /// means all selected rows point to that baseline, and Indeterminate means only some do.
        /// All checks are cleared first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateStyleOptionsGridFilters()
        {
            List<SubassemblyTargetData> selectedSubassemblyTargetFilters = new List<SubassemblyTargetData>();

            foreach (DataGridViewRow row in styleFilterDataGrid.SelectedRows)
            {
                if (row.DataBoundItem is SubassemblyTargetData data)
                {
                    // A selected row without SourceTargetData adds nothing here but still counts
                    // in SelectedRows. Its presence can therefore make a baseline used by every
                    // other row show as Indeterminate.
                    if (data.SourceTargetData != null) selectedSubassemblyTargetFilters.Add(data.SourceTargetData);
                }
            }

            // Every baseline check is cleared first so no earlier selection stays visible.
            if (baselineSelectDataGrid.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in baselineSelectDataGrid.Rows)
                {
                    // Column 0 is taken to be the check box column of each baseline row.
                    DataGridViewCheckBoxCell cell = row.Cells[0] as DataGridViewCheckBoxCell;
                    cell.Value = cell.FalseValue;
                }
            }

            // Example: with 2 rows selected and both pointing to the same baseline, the group size
            // is 2 and equals the selection, so that baseline is checked.
            foreach (var group in selectedSubassemblyTargetFilters.GroupBy(x => x))
            {
                if (group.Count() < styleFilterDataGrid.SelectedRows.Count)
                {
                    // Rows before the match that no selected filter row uses are set to FalseValue.
                    // Rows after it are left as they are, because of the `break`.
                    foreach (DataGridViewRow row in baselineSelectDataGrid.Rows)
                    {
                        if ((row.DataBoundItem as SubassemblyTargetData) == group.First())
                        {
                            // The matched baseline row is marked partly used and selected. The
                            // loop then stops.
                            row.Cells[0].Value = CheckState.Indeterminate;
                            row.Selected = true;
                            break;
                        }
                        else if (!selectedSubassemblyTargetFilters.Contains(row.DataBoundItem as SubassemblyTargetData))
                        {
                            DataGridViewCheckBoxCell cell = row.Cells[0] as DataGridViewCheckBoxCell;
                            cell.Value = cell.FalseValue;
                        }
                    }
                }
                else if (group.Count() == styleFilterDataGrid.SelectedRows.Count)
                {
                    foreach (DataGridViewRow row in baselineSelectDataGrid.Rows)
                    {
                        // Rows are matched to the group's target by == on the bound item.
                        if ((row.DataBoundItem as SubassemblyTargetData) == group.First())
                        {
                            // Every selected row uses this baseline, so its cell is set to
                            // Checked.
                            row.Cells[0].Value = CheckState.Checked;
                            row.Selected = true;
                            break;
                        }
                        else if (!selectedSubassemblyTargetFilters.Contains(row.DataBoundItem as SubassemblyTargetData))
                        {
                            DataGridViewCheckBoxCell cell = row.Cells[0] as DataGridViewCheckBoxCell;
                            cell.Value = cell.FalseValue;
                        }
                    }
                }
            }

            // Repaints the grid so the new cell values show.
            baselineSelectDataGrid.Refresh();
        }

        #endregion, "Update DataGridView Checks"

        #region ComboBox Load and Stuff

        /// <summary>
        /// Brings a combo box's items in line with the given list, keeping items already present.
        /// The list is expected to hold only strings, because the items are later cast to string
        /// for measuring.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadComboBoxFilters(ComboBox comboBox, List<string> items)
        {
            //Remove items that are no longer in the items. Need to do this first since setting the text in the combobox will change the selectedIndex. The text always gets set to the first item if the 
            //current item no longer exists in the list
            for (int i = comboBox.Items.Count - 1; i > -1; i--)
            {
                // Walking backward lets RemoveAt drop an item without shifting the indexes still
                // to be visited.
                if (!items.Contains(comboBox.Items[i])) comboBox.Items.RemoveAt(i);
            }


            foreach (string sStyle in items)
            {
                // Items already present keep their position, and new ones are appended in list
                // order.
                if (!comboBox.Items.Contains(sStyle)) comboBox.Items.Add(sStyle);
            }

            // A blank box with items falls back to the first entry.
            if (string.IsNullOrWhiteSpace(comboBox.Text) && comboBox.Items.Count > 0) comboBox.SelectedIndex = 0;

            //Set dropdownwidth long enough for longest entry in drop-down box
            int currentWidth = comboBox.DropDownWidth;
            // Each item is measured in pixels using BaselineFilterLabel's font. DefaultIfEmpty
            // supplies one empty string, so Max still returns a value when the box has no items.
            int newWidth = comboBox.Items.Cast<string>().DefaultIfEmpty(string.Empty).Max(x => (int)BaselineFilterLabel.CreateGraphics().MeasureString(x, BaselineFilterLabel.Font).Width);
            // Example: with a current width of 200 and a longest item of 150, the drop-down is set
            // to the box's own width. With a current width of 100 and a longest item of 150, it is
            // set to 150.
            if (currentWidth > newWidth) comboBox.DropDownWidth = comboBox.Width; else comboBox.DropDownWidth = newWidth;
        }

        #endregion, "ComboBox Load and Stuff"

        #region Toolstrip

        /// <summary>
        /// Runs when a corridor is chosen in the toolstrip. It stores a snapshot of the form's
        /// current settings in MapDataLogFile under the chosen corridor's id. Any failure is
        /// reported through Common.ExceptionPrompt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void corridorToolStripOuterMapper_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A null SelectedItem throws here, and the catch below reports it.
                currentCorridor = corridorToolStripOuterMapper.SelectedItem.ToString();

                ObjectId tempCorrId = DrawingSource.GetCorridorbyName(currentCorridor);

                MappingData md = new MappingData();

                // An existing entry passes on its CorridorHandle and
                // BaselineRegionComboBoxFilters. The reference tab filters are rebuilt from the
                // form's current fields. Without an entry, these properties stay at MappingData's
                // defaults.
                if (MapDataLogFile.ContainsKey(tempCorrId.ToString()))
                {
                    md.CorridorHandle = MapDataLogFile[tempCorrId.ToString()].CorridorHandle;
                    md.BaselineRegionComboBoxFilters = MapDataLogFile[tempCorrId.ToString()].BaselineRegionComboBoxFilters;
                    md.WidthOffsetReferenceTabFilters = new Dictionary<string, string>
                    {
                        [MapperStatics.OffsetProposed] = referenceOffsetProposedFilter,
                        [MapperStatics.OffsetDatum] = referenceOffsetDatumFilter,
                        [MapperStatics.OffsetExisting] = referenceOffsetExistingFilter,
                    };

                    md.SlopeElevationReferenceTabFilters = new Dictionary<string, string>
                    {
                        [MapperStatics.OffsetProposed] = slopeMatchProposedFilter,
                        [MapperStatics.OffsetDatum] = slopeMatchDatumFilter,
                        [MapperStatics.OffsetExisting] = slopeMatchExistingFilter,
                    };


                    // The old entry is removed so the Add at the end doesn't throw for a duplicate
                    // key.
                    MapDataLogFile.Remove(tempCorrId.ToString());
                }

                md.CorridorName = currentCorridor;
                md.BaselineFilter = corridorBaselineComboBox.Text;
                md.RegionFilter = corridorRegionComboBox.Text;
                md.IncludePolylines = polylinesCheckBox.Checked;
                md.IncludeSurveyFigures = surveyFiguresCheckBox.Checked;
                md.IncludeProfiles = surfaceProfilesCheckBox.Checked;
                md.IncludeFeatureLines = featureLinesCheckBox.Checked;
                md.IncludeAlignments = alignmentsCheckBox.Checked;
                md.Include3DPolylines = polylines3DCheckBox.Checked;
                md.IncludeXrefs = includeXrefsCheckBox.Checked;

                // Enum.Parse turns the combo's displayed text back into the enum. Text that names
                // no member throws ArgumentException, which the catch reports.
                md.WidthOffsetDefaultAssignmentMethod = (AssignmentMethod)Enum.Parse(typeof(AssignmentMethod), defaultOptionSelectionComboBox.SelectedItem.ToString());
                md.WidthOffsetDefaultTargetToOption = (TargetToOption)Enum.Parse(typeof(TargetToOption), defaultTargetToOptionComboBox.SelectedItem.ToString());
                md.WidthOffsetDefaultSameSide = defaultSameSideCheckBox.Checked;

                md.SlopeElevationDefaultAssignmentMethod = (AssignmentMethod)Enum.Parse(typeof(AssignmentMethod), defaultSlopeSelectionComboBox.SelectedItem.ToString());
                md.SlopeElevationDefaultTargetToOption = (TargetToOption)Enum.Parse(typeof(TargetToOption), defaultSlopeTargetToOptionComboBox.SelectedItem.ToString());
                md.SlopeElevationDefaultSameSide = defaultSlopeSameSideCheckBox.Checked;

                // The selected surface object is stored directly. UpdateFormWithMappingData later
                // matches it against the drop-down's DataSource.
                md.SurfaceDefaultAssignment = (CorridorMapperSurface)defaultSurfaceDropDown.SelectedItem;

                // Tab names are stored so that UpdateFormWithMappingData can look the tabs up by
                // key in TabPages.
                md.CurrentSubassemblyTab = subassemblyTabControl.SelectedTab.Name;
                md.CurrentReferenceTab = referenceTabControl.SelectedTab.Name;

                // The entry key is the ObjectId's string form, the same key used for lookup
                // elsewhere in this class.
                MapDataLogFile.Add(tempCorrId.ToString(), md);
            }
            catch (Exception ex)
            {
                Common.ExceptionPrompt(ex, "corridorToolStripDropDownItem_Clicked", this);
            }

        }
        #endregion, "Toolbar"

        /// <summary>
        /// Restores the controls and objectTypes from the stored entry for a corridor. If no entry
        /// exists, nothing changes and GatherAvailableDataForCorridor isn't called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateFormWithMappingData(ObjectId corridorId)
        {
            if (MapDataLogFile.ContainsKey(corridorId.ToString()))
            {
                MappingData md = MapDataLogFile[corridorId.ToString()];

                defaultOptionSelectionComboBox.SelectedItem = md.WidthOffsetDefaultAssignmentMethod;
                defaultTargetToOptionComboBox.SelectedItem = md.WidthOffsetDefaultTargetToOption;
                defaultSameSideCheckBox.Checked = md.WidthOffsetDefaultSameSide;

                defaultSlopeSelectionComboBox.SelectedItem = md.SlopeElevationDefaultAssignmentMethod;
                defaultSlopeTargetToOptionComboBox.SelectedItem = md.SlopeElevationDefaultTargetToOption;
                defaultSlopeSameSideCheckBox.Checked = md.SlopeElevationDefaultSameSide;

                // The stored surface is looked up in the drop-down's DataSource list, and the
                // result is selected. If no item matches, null is selected.
                CorridorMapperSurface dds =
                    ((List<CorridorMapperSurface>)defaultSurfaceDropDown.DataSource).FirstOrDefault(cms => cms == md.SurfaceDefaultAssignment);

                defaultSurfaceDropDown.SelectedItem = dds;

                // A null tab name falls back to the WidthOffsetTab page.
                if (md.CurrentSubassemblyTab != null)
                {
                    subassemblyTabControl.SelectedTab = subassemblyTabControl.TabPages[md.CurrentSubassemblyTab];
                }
                else
                {
                    subassemblyTabControl.SelectedTab = subassemblyTabControl.TabPages[MapperStatics.WidthOffsetTab];
                }

                // A null reference tab name falls back to the first reference tab.
                if (md.CurrentReferenceTab != null)
                {
                    referenceTabControl.SelectedTab = referenceTabControl.TabPages[md.CurrentReferenceTab];
                }
                else
                {
                    referenceTabControl.SelectedTab = referenceTabControl.TabPages[0];
                }

                // Each include flag sets its check box and keeps objectTypes in step. A type is
                // added only if absent and removed only if present, so it appears at most once.
                if (md.IncludePolylines)
                {
                    polylinesCheckBox.Checked = true;
                    if (!objectTypes.Contains(MapperStatics.PolylineType)) objectTypes.Add(MapperStatics.PolylineType);
                }
                else
                {
                    polylinesCheckBox.Checked = false;
                    if (objectTypes.Contains(MapperStatics.PolylineType)) objectTypes.Remove(MapperStatics.PolylineType);

                }
                if (md.IncludeSurveyFigures)
                {
                    surveyFiguresCheckBox.Checked = true;
                    if (!objectTypes.Contains(MapperStatics.SurveyFigureType)) objectTypes.Add(MapperStatics.SurveyFigureType);
                }
                else
                {
                    surveyFiguresCheckBox.Checked = false;
                    if (objectTypes.Contains(MapperStatics.SurveyFigureType)) objectTypes.Remove(MapperStatics.SurveyFigureType);
                }
                if (md.IncludeProfiles)
                {
                    surfaceProfilesCheckBox.Checked = true;
                    if (!objectTypes.Contains(MapperStatics.ProfileType)) objectTypes.Add(MapperStatics.ProfileType);
                }
                else
                {
                    surfaceProfilesCheckBox.Checked = false;
                    if (objectTypes.Contains(MapperStatics.ProfileType)) objectTypes.Remove(MapperStatics.ProfileType);
                }
                if (md.IncludeFeatureLines)
                {
                    featureLinesCheckBox.Checked = true;
                    if (!objectTypes.Contains(MapperStatics.FeatureLineType)) objectTypes.Add(MapperStatics.FeatureLineType);
                }
                else
                {
                    featureLinesCheckBox.Checked = false;
                    if (objectTypes.Contains(MapperStatics.FeatureLineType)) objectTypes.Remove(MapperStatics.FeatureLineType);
                }
                if (md.IncludeAlignments)
                {
                    alignmentsCheckBox.Checked = true;
                    if (!objectTypes.Contains(MapperStatics.AlignmentType)) objectTypes.Add(MapperStatics.AlignmentType);
                }
                else
                {
                    alignmentsCheckBox.Checked = false;
                    if (objectTypes.Contains(MapperStatics.AlignmentType)) objectTypes.Remove(MapperStatics.AlignmentType);
                }
                if (md.Include3DPolylines)
                {
                    polylines3DCheckBox.Checked = true;
                    if (!objectTypes.Contains(MapperStatics.Polyline3DType)) objectTypes.Add(MapperStatics.Polyline3DType);
                }
                else
                {
                    polylines3DCheckBox.Checked = false;
                    if (objectTypes.Contains(MapperStatics.Polyline3DType)) objectTypes.Remove(MapperStatics.Polyline3DType);
                }
                // Xrefs affect only the check box; no type is added to objectTypes for them.
                if (md.IncludeXrefs)
                {
                    includeXrefsCheckBox.Checked = true;
                }
                else
                {
                    includeXrefsCheckBox.Checked = false;
                }


                // Called last, after objectTypes and the check boxes reflect the stored entry.
                GatherAvailableDataForCorridor();
            }

        }

    }
}
