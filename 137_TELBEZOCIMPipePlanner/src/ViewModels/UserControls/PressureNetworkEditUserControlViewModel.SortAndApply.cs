/*
 * Sorts the pressure network grid and writes worksheet edits back to the drawing's pressure
 * network parts. ApplyUpdates keeps only parts whose IDs still appear on the worksheet and saves
 * their row edits. It then re-runs SortAsc with the remembered column and direction, so an earlier
 * sort survives the refresh. OpenNetworks, reached through FitToContent, loads every part from the
 * document, filters the parts by the selected tab and applies updates. It then adds parts that
 * lack an alignment to the shared pipe table and the worksheet, and selects the networks those
 * parts belong to. _sortPropertyName and _sortOrder are shared by SortAsc and ApplyUpdates and
 * record the last sort.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.Helper;
using TELBEZO.Util.Debug;
using TELBEZO.Wpf.Shared.Helpers;
using TELBEZO.Wpf.Shared.ViewModels;
using Alignment = Autodesk.Civil.DatabaseServices.Alignment;
using Color = SpreadsheetGear.Color;
using DataTableExtensions = TELBEZO.CIM.PipePlanner.Extension.DataTableExtensions;
using Exception = System.Exception;
using Line = Autodesk.AutoCAD.DatabaseServices.Line;
using Subpart = Autodesk.Civil.DatabaseServices.Subpart;
using BorderWeight = SpreadsheetGear.BorderWeight;
using AssetsUtility = TELBEZO.CIM.PipePlanner.Helper.AssetsUtility;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Matched against the lower-cased sort name, so this name in any casing forces the double
        /// comparison whatever the property's own data type is.
        /// </summary>
        private const string DoubleSortPropertyName = "double sort property";

        /// <summary>
        /// Sorts the pipe table by the column whose display name is sortByProperty. With an
        /// explicit order it sorts that way. With None it toggles when the same column is sorted
        /// again, and otherwise starts ascending. Example: three calls with None on "Length" give
        /// Asc, Desc, Asc, and switching to another column goes back to Asc.
        /// </summary>
        private void SortAsc(string sortByProperty, SortOrder sortOrder = SortOrder.None)
        {
            var workSheet = GetWorkbookView().ActiveWorksheet;
            // The filter is cleared before UsedRange is read, so the range used for the border
            // reset below is taken after the filter is gone.
            ClearFilter();
            var activeWorkSheet = workSheet;
            var usedRange = activeWorkSheet.UsedRange;
            // Starts as the shared table itself and is replaced only when the chosen column is a
            // custom property, whose values come from a table built by the workbook view.
            var firstTableCloned = _pressureNetworkPipeDataTable;

            // A column with no matching selected property is sorted as strings.
            var sortByPropertyDataType = AttributeDataType.StringAttribute;
            var selectedProperty =
                    GetSelectedProperties().FirstOrDefault(p => p.DisplayName == sortByProperty);

            if (selectedProperty != null)
            {
                sortByPropertyDataType = selectedProperty.DataType;

                if (selectedProperty.IsCustomProperty)
                {
                    firstTableCloned =
                        GetWorkbookView().GetCustomPropertyDataTable(
                            GetSelectedProperties());
                }
            }

            if (firstTableCloned != null)
            {
                // With a null or empty table nothing below runs: no sort state is recorded, events
                // are not re-added and borders are not reset, though the filter was already
                // cleared.
                if (firstTableCloned.Rows.Count > 0)
                {
                    var dataView = firstTableCloned.DefaultView;

                    if (sortByProperty.ToLower() == DoubleSortPropertyName)
                    {
                        sortByPropertyDataType = AttributeDataType.DoubleAttribute;
                    }

                    try
                    {
                        DataView sortedView;
                        // An explicit order, as passed by ApplyUpdates, is used as given and
                        // stored, so re-applying a sort does not flip its direction.
                        if (sortOrder != SortOrder.None)
                        {
                            sortedView = DataTableExtensions.SortTableDataView(firstTableCloned, sortByProperty,
                                sortByPropertyDataType, sortOrder);
                            _sortOrder = sortOrder;
                        }
                        else if (!string.IsNullOrEmpty(_sortPropertyName) && _sortPropertyName == sortByProperty)
                        {
                            // Same column as the last sort: flip the stored direction and sort
                            // that way.
                            if (_sortOrder == SortOrder.Asc)
                            {
                                sortOrder = SortOrder.Desc;
                                _sortOrder = SortOrder.Desc;
                            }
                            else
                            {
                                sortOrder = SortOrder.Asc;
                                _sortOrder = SortOrder.Asc;
                            }

                            sortedView = DataTableExtensions.SortTableDataView(firstTableCloned, sortByProperty,
                                sortByPropertyDataType, sortOrder);
                        }
                        else
                        {
                            // First sort of a new column: ascending, using a comparer that reads
                            // each cell's display string and parses it according to the data type.
                            _sortOrder = SortOrder.Asc;
                            sortedView = Classes.Extensions.SortTableDataView(firstTableCloned, (x, y) =>
                            {
                                var returnValue = 0;
                                var xValue = x[sortByProperty].ToDisplayString();
                                var yValue = y[sortByProperty].ToDisplayString();
                                // Boolean and string values compare ordinally, so "False" sorts
                                // before "True" and uppercase letters before lowercase ones. Any
                                // other data type leaves the result at 0, which treats every pair
                                // as equal.
                                switch (sortByPropertyDataType)
                                {
                                    case AttributeDataType.BooleanAttribute:
                                        returnValue = string.Compare(xValue, yValue, StringComparison.Ordinal);
                                        break;
                                    case AttributeDataType.DoubleAttribute:
                                        returnValue = Convert.ToDouble(xValue).CompareTo(Convert.ToDouble(yValue));
                                        break;
                                    case AttributeDataType.IntAttribute:
                                        returnValue = Convert.ToInt32(xValue).CompareTo(Convert.ToInt32(yValue));
                                        break;
                                    case AttributeDataType.StringAttribute:
                                        returnValue = String.Compare(xValue, yValue, StringComparison.Ordinal);
                                        break;
                                }

                                return returnValue;
                            }, sortByProperty, sortByPropertyDataType, _sortOrder);
                        }

                        // Recorded only when nothing above threw, so the next call with the same
                        // name toggles and ApplyUpdates can repeat the sort.
                        _sortPropertyName = sortByProperty;
                        SetPressureNetworkTables(sortedView.ToTable().AsEnumerable().Select(r => new object()).ToList());
                    }
                    catch (Exception)
                    {
                        // Any failure while sorting falls back to the shared table in its current
                        // row order and leaves the stored sort name unchanged.
                        SetPressureNetworkTables(_pressureNetworkPipeDataTable.AsEnumerable().Select(r => new object()).ToList());
                    }

                    // Runs on both the sorted path and the fallback path.
                    AddUpdateDeleteEvents();

                    // after clear filter border of usedcell
                    usedRange.Borders.Color = Color.FromArgb(10, 10, 10);
                    usedRange.Borders.Weight = BorderWeight.Hairline;
                }
            }
        }

        /// <summary>
        /// Fits the workbook view to its content, then reloads the parts from the drawing through
        /// OpenNetworks.
        /// </summary>
        private void FitToContent(object obj)
        {
            GetWorkbookView().FitToContent();
            OpenNetworks();
        }

        private void OpenNetworks()
        {
            var pressureNetworkParts = PressureNetworkUtility.GetPressureNetworkPartsFromCivilDocument();
            // When the drawing yields no parts, only the window handling at the end runs.
            if (pressureNetworkParts != null && pressureNetworkParts.Count() > 0)
            {
                var filteredPressureNetworkParts = new List<PressureNetworkPart>();
                // Parts are narrowed to the kind shown on the current tab. Any other tab passes
                // the full list object itself, so the in-place pruning inside ApplyUpdates also
                // shrinks pressureNetworkParts, which is used further down.
                if (SelectedTabIndex == PressureNetworkWorkSheet.PressurePipe)
                    filteredPressureNetworkParts.AddRange(pressureNetworkParts.Where(x => x.IsPipe));
                else if (SelectedTabIndex == PressureNetworkWorkSheet.PressureFitting)
                    filteredPressureNetworkParts.AddRange(pressureNetworkParts.Where(x => x.IsFitting));
                else if (SelectedTabIndex == PressureNetworkWorkSheet.PressureAppurtenance)
                    filteredPressureNetworkParts.AddRange(pressureNetworkParts.Where(x => x.IsAppurtenance));
                else
                    filteredPressureNetworkParts = pressureNetworkParts;

                ApplyUpdates(filteredPressureNetworkParts, true);

                // Parts of the current tab's kind that have no alignment are collected here. They
                // come from the full list, so for the three named tabs they can include parts that
                // ApplyUpdates dropped for not being on the worksheet. On any other tab this list
                // stays empty.
                var pressureNetworkPartsWithoutAlignments = new List<PressureNetworkPart>();
                if (SelectedTabIndex == PressureNetworkWorkSheet.PressurePipe)
                {
                    if (pressureNetworkParts.Any(x => x.IsPipe))
                    {
                        pressureNetworkPartsWithoutAlignments.AddRange(
                            pressureNetworkParts.Where(x => x.IsPipe && x.Alignment == null));
                    }
                }
                if (SelectedTabIndex == PressureNetworkWorkSheet.PressureFitting)
                {
                    if (pressureNetworkParts.Any(x => x.IsFitting))
                    {
                        pressureNetworkPartsWithoutAlignments.AddRange(
                            pressureNetworkParts.Where(x => x.IsFitting && x.Alignment == null));
                    }
                }
                if (SelectedTabIndex == PressureNetworkWorkSheet.PressureAppurtenance)
                {
                    if (pressureNetworkParts.Any(x => x.IsAppurtenance))
                    {
                        pressureNetworkPartsWithoutAlignments.AddRange(
                             pressureNetworkParts.Where(x => x.IsAppurtenance && x.Alignment == null));
                    }
                }
                if (pressureNetworkPartsWithoutAlignments.Count > 0)
                {
                    // Rows are written to the shared table before the same parts go onto the
                    // worksheet and into the stored part list.
                    AddPressurePartPropertyToTable(GetSelectedProperties(), pressureNetworkPartsWithoutAlignments);
                    AddPressureNetworkPartsToWorkSheet(pressureNetworkPartsWithoutAlignments);
                    GetPressureNetworkParts().AddRange(pressureNetworkPartsWithoutAlignments);
                }

                LoadPropertyPanelPressureNetworkTables();
                var anyNetworkSelected = false;
                // Every network that owns at least one loaded part and is not yet selected becomes
                // selected; networks that are already selected are never cleared.
                foreach (var networkInfo in PressureNetworks)
                {
                    if (networkInfo.IsSelected == false &&
                        pressureNetworkParts.Any(n => n.NetworkId == networkInfo.ObjectId))
                    {
                        networkInfo.IsSelected = true;
                        anyNetworkSelected = true;
                    }
                }

                // PromptChanged runs only when a selection actually changed.
                if (anyNetworkSelected)
                    PromptChanged(null);

                GetPladViewModel().LoadGraphics();
            }

            // Runs whether or not parts were found. The window is restored, made topmost and then
            // released so that it comes to the front without staying above other windows, and is
            // then focused.
            GetPladViewModel().Window.WindowState = WindowState.Normal;
            GetPladViewModel().Window.Topmost = true;
            GetPladViewModel().Window.Topmost = false;
            GetPladViewModel().Window.Activate();
        }

        /// <summary>
        /// Leaves manual-change mode and notifies bindings to re-read the manual property and the
        /// fitting override command.
        /// </summary>
        private void PromptChanged(object obj)
        {
            SetManualChange(false);
            RaisePropertyChanged(nameof(SelectedManualProperty));
            RaisePropertyChanged(nameof(OverrideFittingCommand));
        }

        /// <summary>
        /// Writes each part's values for the selected properties into the shared pipe table, keyed
        /// by part ID, and creates rows and columns as needed. Returns the values computed for all
        /// parts together. Example: a part with ID 42 that has no row yet gets a new row whose ID
        /// cell is 42. Columns A and B are added if they are absent, and only the cells that have a
        /// value for that part are filled.
        /// </summary>
        private List<AttributeValue> AddPressurePartPropertyToTable(List<PropertyItem> selectedProperties,
            List<PressureNetworkPart> pressureNetworkParts)
        {
            var attributeValues = GetAttributeValues(pressureNetworkParts, selectedProperties);
            foreach (var pressureNetworkPart in pressureNetworkParts)
            {
                // Values are computed again for this part alone, so each row receives only its own
                // part's values.
                var partAttributeValues = GetAttributeValues(
                    new List<PressureNetworkPart> { pressureNetworkPart }, selectedProperties);
                //Find a row in the pressure network row whose pipe ID matches the pressure network pipe’s part ID. 
                //If there isn’t one, insert a new row and set its Pipe ID to the pressure network pipe part ID.
                var pressureNetworkDataRow =
                    _pressureNetworkPipeDataTable.Rows.Find(pressureNetworkPart.NetworkPartId);
                // Rows.Find searches the table's primary key, so the table must have one set.
                if (pressureNetworkDataRow == null)
                {
                    pressureNetworkDataRow = _pressureNetworkPipeDataTable.NewRow();
                    pressureNetworkDataRow[PipePlannerConstants.NetworkPartIDPropertyKey] =
                        pressureNetworkPart.NetworkPartId;
                    _pressureNetworkPipeDataTable.Rows.Add(pressureNetworkDataRow);
                }

                foreach (var propertyItem in selectedProperties)
                {
                    if (!_pressureNetworkPipeDataTable.Columns.Contains(propertyItem.DisplayName))
                    {
                        // A column added by name alone has the string data type.
                        _pressureNetworkPipeDataTable.Columns.Add(propertyItem.DisplayName);
                    }

                    var attributeValue =
                        partAttributeValues.FirstOrDefault(x =>
                            x.PropertyItem.DisplayName == propertyItem.DisplayName);
                    // A property with no value for this part leaves the cell as it was, which is
                    // DBNull for a new row.
                    if (attributeValue != null)
                    {
                        pressureNetworkDataRow[propertyItem.DisplayName] = attributeValue.Value;
                    }
                }
            }

            // AcceptChanges marks every row in the table as unchanged, so these writes, and any
            // earlier pending edits, no longer count as added or modified.
            _pressureNetworkPipeDataTable.AcceptChanges();
            return attributeValues;

        }

        /// <summary>
        /// Saves worksheet edits for the given parts, restores the previous sort, then refreshes
        /// the panel, the view and the graphics. The list passed in is pruned in place to parts
        /// whose IDs are on the worksheet, so the caller's list shrinks. Exceptions are shown to
        /// the user instead of rethrown. The finally block ends the progress display and re-enables
        /// the form, including after the early return.
        /// </summary>
        internal void ApplyUpdates(List<PressureNetworkPart> pressureNetworkParts, bool showMessage = true)
        {
            ((AddInViewModelBase)GetPladViewModel()).UpdateProgressState(-1, PladView.ProcessDocumentProgressBarMessages[(int)ProgressType.PreProcessing], PladView.ProcessDocumentProgressBarMessages[(int)ProgressType.ProcessingDocument], true, false);
            GetPladViewModel().IsFormEnable = true;
            try
            {
                if (pressureNetworkParts == null || pressureNetworkParts.Count == 0)
                    return;

                var partIds = GetWorkbookView().GetAllPartIdsFromWorkSheet();
                pressureNetworkParts.RemoveAll(pn => !partIds.Contains(pn.NetworkPartId));

                SaveRowEditChanges(pressureNetworkParts, showMessage);

                ((AddInViewModelBase)GetPladViewModel()).UpdateProgressState(85, PladView.ProcessDocumentProgressBarMessages[(int)ProgressType.PreProcessing],
                    PladView.ProcessDocumentProgressBarMessages[(int)ProgressType.ProcessingDocument], true, false);

                // The sort is repeated only if its column is still among the selected properties.
                // The workbook view is locked for the sort and released in finally even if sorting
                // throws.
                if (!string.IsNullOrEmpty(_sortPropertyName) && GetSelectedProperties().Any(x => x.DisplayName == _sortPropertyName))
                {
                    try
                    {
                        GetWorkbookView().GetLock();
                        SortAsc(_sortPropertyName, _sortOrder);
                    }
                    finally
                    {
                        GetWorkbookView().ReleaseLock();
                    }
                }

                LoadPropertyPanelPressureNetworkTables();
                RefreshView(null);
                GetPladViewModel().LoadGraphics();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, PladView.ApplyUpdatesExceptionMessage, WindowHandle);
            }
            finally
            {
                ((AddInViewModelBase)GetPladViewModel()).FinishProgress();
                GetPladViewModel().IsFormEnable = true;
            }
        }
    }
}
