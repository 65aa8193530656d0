/*
 * Keeps the pipe network edit view model and its spreadsheet workbooks in step. It drops grid rows
 * whose Id cell matches no known network part, and hands grid rows without an Id on to the pipe
 * network. It also fills WorkSheetData with the parts of the chosen networks and rebuilds the
 * attribute and property item lists one attribute group at a time. BindWorkbooks must fill
 * WorkSheetData before OrderWorkbook can copy it, filtered by the selected tab and sorted, into
 * PipeNetworkElements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SpreadsheetGear.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows;
using Microsoft.Win32;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Util.DebugTools;
using static TELBEZO.CIM.PipePlanner.Classes.Extensions;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : TELBEZO.C3D.Shared.ViewModels.CivilMainViewModelBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateSpreadSheet(WorkbookView workbookView)
        {
            // The loop below starts at row 1, so a used range of one row or fewer leaves nothing
            // to check.
            if (workbookView.ActiveWorksheet.UsedRange.RowCount <= 1)
                return;

            // Any cell still being edited is ended first, so the Id values read below include the
            // user's latest input.
            workbookView.EndEdit();
            // The parts are copied into a new list once, before the loop, rather than being
            // fetched for every row.
            var pipeNetworkParts = CurrentPipeNetwork();

            //Remove rows where the Id doesn't exist
            for (int i = 1; i < workbookView.ActiveWorksheet.UsedRange.RowCount; i++)
            {
                // An Id cell that is empty or not a whole number leaves gridId at 0, so that row
                // is deleted unless some part has Id 0.
                long gridId = 0;
                long.TryParse(Convert.ToString(workbookView.ActiveWorksheet.Cells[i, 0].Value), out gridId);
                if (pipeNetworkParts.Where(p => p.Id == gridId).Count() == 0)
                {
                    workbookView.ActiveWorksheet.Cells[i, 0].EntireRow.Delete();    //This row does not exist, so remove it
                    // Deleting a row shifts the rows below it up, so the same index is checked
                    // again. The bound RowCount is read on each pass and shrinks with every
                    // delete. For example, if rows 1 and 2 are both stale, row 1 is deleted, i
                    // drops to 0 and then returns to 1, which now holds the old row 2.
                    i--;
                }
            }

            //Remove any 'new' rows that have been added. Users cannot add new rows to the PipeNetwork
            if (workbookView == SpreadsheetControl())
                WorkSheetGrid().RemoveAll(x => x.Id == Constants.Spreadsheetgear.NEW_PLACEHOLDER_ID);
        }

        /// <summary>
        /// Returns a new list holding the same part objects as AllPipeNetworkParts. Callers can
        /// filter or iterate it without changing that collection's membership.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<PipeNetworkPart> CurrentPipeNetwork()
        {
            var listPartsToBeAdded = new List<PipeNetworkPart>();
            AllPipeNetworkParts().ToList().ForEach(a => listPartsToBeAdded.Add(a));
            return listPartsToBeAdded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddPartsToGrid()
        {
            // An empty grid returns at once, without clearing or refreshing the spreadsheet.
            if (WorkSheetGrid().Count == 0)
                return;

            var listPartsToBeAdded = new List<PipeNetworkPart>();
            // Rows with no Id are parts entered in the grid that are not yet in the network. They
            // are copied into a separate list so they survive the grid being cleared below.
            WorkSheetGrid().Where(p => !p.Id.HasValue).ToList().ForEach(a => listPartsToBeAdded.Add(a));
            // On the Structure or Pipe tab, only parts of that network type are kept. Any other
            // tab keeps all of them.
            if (SelectedTabIndex == WorkbookSheet.Structure)
            {
                listPartsToBeAdded = listPartsToBeAdded.Where(e => e.NetworkType == Constants.PartDataConstants.NetworkTypes.STRUCTURE).ToList();
            }
            else if (SelectedTabIndex == WorkbookSheet.Pipe)
            {
                listPartsToBeAdded = listPartsToBeAdded.Where(e => e.NetworkType == Constants.PartDataConstants.NetworkTypes.PIPE).ToList();
            }

            if (listPartsToBeAdded.Any())
            {
                // The grid is cleared and the spreadsheet redrawn while the control's lock is
                // held. The finally block releases the lock even if UpdateSpreadsheetGrid throws.
                WorkSheetGrid().Clear();
                try
                {
                    SpreadsheetControl().GetLock();
                    UpdateSpreadsheetGrid(false);
                }
                finally
                {
                    SpreadsheetControl().ReleaseLock();
                }
                // The list collected before the clear is passed on here, so those parts are not
                // lost with the grid rows.
                AddPartsFromGridToPipeNetwork(listPartsToBeAdded, false);
            }
            else if (listPartsToBeAdded.Count() == 0)
            {
                // With nothing to add, the grid is still cleared and redrawn, which discards the
                // rows filtered out above.
                WorkSheetGrid().Clear();
                try
                {
                    SpreadsheetControl().GetLock();
                    UpdateSpreadsheetGrid(false);
                }
                finally
                {
                    SpreadsheetControl().ReleaseLock();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindWorkbooks(List<PipeNetwork> originalPipeNetworks)
        {
            // Parts are loaded from the civil document only while the cached part list is empty,
            // so later bindings reuse the cache.
            if (AllPipeNetworkParts().Count == 0)
                AddPartsToCurrentPipeNetwork(PipeNetworkUtility.GetAllNetworkParts(GetCivilDocument(), GetDocument()));

            // WorkSheetData is cleared and refilled with every part whose TopNetworkId matches a
            // given network. If the same TopNetworkId appears twice in originalPipeNetworks, its
            // parts are added twice.
            WorkSheetData().Clear();
            foreach (var pipeNetwork in originalPipeNetworks)
                AllPipeNetworkParts().Where(p => p.TopNetworkId == pipeNetwork.TopNetworkId).ToList().ForEach(WorkSheetData().Add);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReloadPipeNetworkSchemaProperties()
        {
            // Both lists are cleared before the rebuild. Each attribute group is then filtered and
            // passed to its own add method, in the fixed order below, and that order decides the
            // order the items are added. An attribute whose group is not listed here is not added.
            PipeAttributes().Clear();
            PropertyItems().Clear();
            GetPartAttributes().Where(p => p.AttributeGroup == AttributeGroup.ReadOnly).ToList().ForEach(AddReadOnlyAttribute);
            GetPartAttributes().Where(p => p.AttributeGroup == AttributeGroup.StructureProperties).ToList().ForEach(AddStructurePropertiesAttribute);
            GetPartAttributes().Where(p => p.AttributeGroup == AttributeGroup.StructureWaterQuality).ToList().ForEach(AddStructureWaterQualityAttribute);
            GetPartAttributes().Where(p => p.AttributeGroup == AttributeGroup.StructurePartSizing).ToList().ForEach(AddStructurePartSizingAttribute);
            GetPartAttributes().Where(p => p.AttributeGroup == AttributeGroup.StructureConstruction).ToList().ForEach(AddStructureConstructionAttribute);
            GetPartAttributes().Where(p => p.AttributeGroup == AttributeGroup.StructureHydraulics).ToList().ForEach(AddStructureHydraulicsAttribute);
            GetPartAttributes().Where(p => p.AttributeGroup == AttributeGroup.PipeProperties).ToList().ForEach(AddPipePropertiesAttribute);
            GetPartAttributes().Where(p => p.AttributeGroup == AttributeGroup.PipeWaterQuality).ToList().ForEach(AddPipeWaterQualityAttribute);
            GetPartAttributes().Where(p => p.AttributeGroup == AttributeGroup.PipePartSizing).ToList().ForEach(AddPipePartSizingAttribute);
            GetPartAttributes().Where(p => p.AttributeGroup == AttributeGroup.PipeConstruction).ToList().ForEach(AddPipeConstructionAttribute);
            GetPartAttributes().Where(p => p.AttributeGroup == AttributeGroup.PipeHydraulics).ToList().ForEach(AddPipeHydraulicsAttribute);
            GetPartAttributes().Where(p => p.AttributeGroup == AttributeGroup.HydraulicAndQuantities).ToList().ForEach(AddHydraulicAndQuantitiesAttribute);
            GetPartAttributes().Where(p => p.AttributeGroup == AttributeGroup.UserDefined).ToList().ForEach(AddUserDefinedAttribute);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StructurePropertiesForDataGrid(PartAttribute part)
        {
            // The group label joins the attribute group and network type, removes every occurrence
            // of "Group" and trims the ends. An item starts hidden when StructureAttributes
            // already holds an attribute with the same Name.
            PropertyItems().Add(new PropertyItem { Name = part.Name,
                DisplayName = part.DisplayName,
                Id = part.Id,
                Group = new ExpandableGroupName { Name = (part.AttributeGroup.ToString() + " - " + part.NetworkType.ToString()).Replace("Group", "").Trim(), IsExpanded = true },
                IsReadOnly = part.IsReadOnly, DataType = part.DataType, Type = part.NetworkType,
                IsVisible = !StructureAttributes().Any(p => p.Name == part.Name)
            });
            // The structure number item is matched by DisplayName rather than Name. It is hidden
            // once StructureAttributes holds that display name, and only the first property item
            // with that display name is changed.
            if (part.DisplayName == Common.STRUCTURE_NUMBER)
            {
                if (StructureAttributes().Any(p => p.DisplayName == Common.STRUCTURE_NUMBER))
                {
                    var propertyItem = PropertyItems().FirstOrDefault(p => p.DisplayName == Common.STRUCTURE_NUMBER);
                    if (propertyItem != null)
                        propertyItem.IsVisible = false;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OrderWorkbook()
        {
            // The collection is created on first use so that it can be cleared and refilled below.
            if (PipeNetworkElements == null)
                PipeNetworkElements = new ObservableCollection<PipeNetworkPart>();

            IEnumerable<PipeNetworkPart> sortedWorkbook;
            // Tabs other than Structure and Pipe show every part. The filters are deferred queries
            // over WorkSheetData and are not yet run.
            switch (SelectedTabIndex)
            {
                case WorkbookSheet.All:
                    sortedWorkbook = WorkSheetData();
                    break;
                case WorkbookSheet.Structure:
                    sortedWorkbook = WorkSheetData().Where(p => p.NetworkType == Constants.PartDataConstants.NetworkTypes.STRUCTURE);
                    break;
                case WorkbookSheet.Pipe:
                    sortedWorkbook = WorkSheetData().Where(p => p.NetworkType == Constants.PartDataConstants.NetworkTypes.PIPE);
                    break;
                default:
                    sortedWorkbook = WorkSheetData();
                    break;
            }
            PipeNetworkElements.Clear();

            //Sort data
            //Check to see which way the direction needs to be
            if (_currentPartsListSortDirection == ListSortDirection.Ascending)
            {
                // The sort column is lowercased before it is compared, so it matches only if the
                // constants are lowercase. A column other than these three leaves the filtered
                // order unchanged.
                if (_currentPartsListSortColumn.ToLower() == Constants.Spreadsheetgear.ColumnNames.ID)
                    sortedWorkbook = sortedWorkbook.OrderBy(p => p.StringId, new AlphanumComparator<string>());
                else if (_currentPartsListSortColumn.ToLower() == Constants.Spreadsheetgear.ColumnNames.FROM_STRUCTURE)
                    sortedWorkbook = sortedWorkbook.OrderBy(p => p.FromStructureNumber);
                else if (_currentPartsListSortColumn.ToLower() == Constants.Spreadsheetgear.ColumnNames.TO_STRUCTURE)
                    sortedWorkbook = sortedWorkbook.OrderBy(p => p.ToStructureNumber);
            }
            else
            {
                if (_currentPartsListSortColumn.ToLower() == Constants.Spreadsheetgear.ColumnNames.ID)
                    sortedWorkbook = sortedWorkbook.OrderByDescending(p => p.StringId, new AlphanumComparator<string>());
                else if (_currentPartsListSortColumn.ToLower() == Constants.Spreadsheetgear.ColumnNames.FROM_STRUCTURE)
                    sortedWorkbook = sortedWorkbook.OrderByDescending(p => p.FromStructureNumber);
                else if (_currentPartsListSortColumn.ToLower() == Constants.Spreadsheetgear.ColumnNames.TO_STRUCTURE)
                    sortedWorkbook = sortedWorkbook.OrderByDescending(p => p.ToStructureNumber);
            }
            // Enumerating here runs the filter and the sort, and then adds each part to the bound
            // collection one by one.
            sortedWorkbook.ToList().ForEach(PipeNetworkElements.Add);
        }
    }
}
