/*
 * Reads the active worksheet's header row into per-tab column-name lists, forwards routed UI
 * events to handler methods, and supplies filter predicates for network parts, property items and
 * template files. LoadChangedProperties holds the workbook lock only while it reads header cells.
 * It then writes the Fields dictionary: the selected tab's list is replaced, and the other tabs'
 * lists are seeded only when missing or empty. ClearSheetData empties the worksheet rows, the
 * parts table and NetworkParts, then reloads the remaining used range so the view matches the
 * emptied sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using TELBEZO.CIM.PipePlanner.Classes;

using TELBEZO.C3D.Shared.ViewModels;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        #region Methods

        #region Private
        /// <summary>
        /// Builds a PropertyItem for each non-null header cell, then assigns the names to Fields
        /// depending on SelectedTabIndex; any tab value other than All, Structure or Pipe leaves
        /// Fields unchanged.
        /// </summary>
        void LoadChangedProperties()
        {
            // With no workbook, Fields keeps whatever it held before.
            if (Workbook == null)
                return;

            List<PropertyItem> propertyItems = new List<PropertyItem>();
            try
            {
                // The lock covers only the cell reads; the finally block releases it even if
                // CreatePropertyItem or a cell access throws.
                Workbook.GetLock();
                // Column 0 is skipped and the bound is exclusive, so with a ColumnCount of 4 only
                // columns 1, 2 and 3 are read.
                for (int i = 1; i < Workbook.ActiveWorksheet.UsedRange.ColumnCount; i++)
                {
                    // Row 0 holds the column descriptions; empty header cells yield null and are
                    // skipped.
                    object descr = Workbook.ActiveWorksheet.Cells[0, i].Value;
                    if (descr != null)
                    {
                        var propItem = CreatePropertyItem(descr.ToString());
                        // Descriptions that CreatePropertyItem cannot map return null and are
                        // dropped from every list built below.
                        if (propItem != null)
                            propertyItems.Add(propItem);
                    }
                }
            }
            finally
            {
                Workbook.ReleaseLock();
            }

            // show all the sheets
            if (SelectedTabIndex == Enums.WorkbookSheet.All)
            {
                if (Fields.ContainsKey(Enums.WorkbookSheet.All))
                {
                    // The selected tab always gets every header name, overwriting any earlier
                    // selection for that tab.
                    Fields[SelectedTabIndex] = propertyItems.Select(x => x.Name).ToList();
                }
                else
                {
                    Fields.Add(SelectedTabIndex, propertyItems.Select(x => x.Name).ToList());
                }

                // add the default structure properties
                if (!Fields.ContainsKey(Enums.WorkbookSheet.Structure))
                {
                    // Seeds Structure with names whose DisplayName contains "structure",
                    // case-insensitively, only when the key is absent; a non-empty existing list
                    // is kept, so earlier choices for that tab survive reloads.
                    Fields.Add(Enums.WorkbookSheet.Structure, propertyItems.Where(x => x.DisplayName.ToLower().Contains("structure")).Select(x => x.Name).ToList());
                }
                else if(Fields[Enums.WorkbookSheet.Structure].Count == 0)
                    Fields[Enums.WorkbookSheet.Structure] = propertyItems.Where(x => x.DisplayName.ToLower().Contains("structure")).Select(x => x.Name).ToList();


                // add the default pipe properties
                if (!Fields.ContainsKey(Enums.WorkbookSheet.Pipe))
                {
                    // Same seeding rule for the Pipe tab, matching "pipe"; a header such as "Pipe
                    // Structure Link" would land in both seeded lists.
                    Fields.Add(Enums.WorkbookSheet.Pipe, propertyItems.Where(x => x.DisplayName.ToLower().Contains("pipe")).Select(x => x.Name).ToList());
                }
                else if (Fields[Enums.WorkbookSheet.Pipe].Count == 0)
                    Fields[Enums.WorkbookSheet.Pipe] = propertyItems.Where(x => x.DisplayName.ToLower().Contains("pipe")).Select(x => x.Name).ToList();
            }
            // just display hte structures
            else if (SelectedTabIndex == Enums.WorkbookSheet.Structure)
            {
                if (Fields.ContainsKey(SelectedTabIndex))
                {
                    Fields[SelectedTabIndex] = propertyItems.Select(x => x.Name).ToList();
                }
                else
                {
                    Fields.Add(SelectedTabIndex, propertyItems.Select(x => x.Name).ToList());
                }

                // add the default all properties
                if (!Fields.ContainsKey(Enums.WorkbookSheet.All))
                {
                    // From the Structure tab, the All list is seeded with every header name, but
                    // only when it is missing or empty.
                    Fields.Add(Enums.WorkbookSheet.All, propertyItems.Select(x => x.Name).ToList());
                }
                else if (Fields[Enums.WorkbookSheet.All].Count == 0)
                    Fields[Enums.WorkbookSheet.All] = propertyItems.Select(x => x.Name).ToList();


                // add the default pipe properties
                if (!Fields.ContainsKey(Enums.WorkbookSheet.Pipe))
                {
                    // Pipe defaults use the same "pipe" filter as in the All branch.
                    Fields.Add(Enums.WorkbookSheet.Pipe, propertyItems.Where(x => x.DisplayName.ToLower().Contains("pipe")).Select(x => x.Name).ToList());
                }
                else if (Fields[Enums.WorkbookSheet.Pipe].Count == 0)
                    Fields[Enums.WorkbookSheet.Pipe] = propertyItems.Where(x => x.DisplayName.ToLower().Contains("pipe")).Select(x => x.Name).ToList();

            }
            // just display the pipes
            else if (SelectedTabIndex == Enums.WorkbookSheet.Pipe)
            {
                if (Fields.ContainsKey(SelectedTabIndex))
                {
                    Fields[SelectedTabIndex] = propertyItems.Select(x => x.Name).ToList();
                }
                else
                {
                    Fields.Add(SelectedTabIndex, propertyItems.Select(x => x.Name).ToList());
                }

                // add the default all properties
                if (!Fields.ContainsKey(Enums.WorkbookSheet.All))
                {
                    // From the Pipe tab, All and Structure are seeded under the same
                    // missing-or-empty rule as in the other branches.
                    Fields.Add(Enums.WorkbookSheet.All, propertyItems.Select(x => x.Name).ToList());
                }
                else if (Fields[Enums.WorkbookSheet.All].Count == 0)
                    Fields[Enums.WorkbookSheet.All] = propertyItems.Select(x => x.Name).ToList();


                // add the default structure properties
                if (!Fields.ContainsKey(Enums.WorkbookSheet.Structure))
                {
                    Fields.Add(Enums.WorkbookSheet.Structure, propertyItems.Where(x => x.DisplayName.ToLower().Contains("structure")).Select(x => x.Name).ToList());
                    return;
                }
                else if (Fields[Enums.WorkbookSheet.Structure].Count == 0)
                    Fields[Enums.WorkbookSheet.Structure] = propertyItems.Where(x => x.DisplayName.ToLower().Contains("structure")).Select(x => x.Name).ToList();

            }
        }

        void UpdatePipeNetworks(ref List<PropertyItem> items)
        {

        }

        void AddPipeNetwork(PipeNetwork network)
        {
            PipeNetworks.Add(network);
        }

        void Workbook_SheetAdded(string name)
        {
            SheetNames.Add(name);
        }

        void HelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Shows help through the base view model, passing no parameter.
            base.Help(null);
        }

        void OnBrowserTabChanged(object sender, RoutedEventArgs e)
        {
            // Each On* handler below passes its sender and event args unchanged to the matching
            // handler method.
            BrowserTabChanged(sender, e);
        }

        void OnSaveRequested(object sender, RoutedEventArgs e)
        {
            CivilMainViewModel_SaveRequested(sender, e);
        }

        void OnCloseWindow(object sender, RoutedEventArgs e)
        {
            CloseWindow(sender, e);
        }

        void OnCategorisePart(object sender, RoutedEventArgs e)
        {
            CategorisePart(sender, e);
        }

        void OnClearFilters(object sender, RoutedEventArgs e)
        {
            ClearFiltersCommand(sender, e);
        }

        void OnRenamePipes(object sender, RoutedEventArgs e)
        {
            CommandRenamePipes(sender, e);
        }

        void OnRenameManholes(object sender, RoutedEventArgs e)
        {
            CommandRenameManholes(sender, e);
        }

        void OnRenameNetwork(object sender, RoutedEventArgs e)
        {
            CommandRenameNetwork(sender, e);
        }

        void OnCancelEdits(object sender, RoutedEventArgs e)
        {
            CommandCancelEdits(sender, e);
        }

        void OnClearSelectedManholes(object sender, RoutedEventArgs e)
        {
            ClearSelectedManholes(sender, e);
        }

        void WorkbookBeginEdit(object sender, RoutedEventArgs e)
        {
            // Puts the workbook into edit mode; Workbook must be non-null here.
            Workbook.BeginEdit();
        }

        private bool PredicateStructure(PipeNetworkPart p) {
            // Hides a structure while any entry in NetworkParts references it through Renaming, so
            // a part under rename is filtered out of the structure view.
            return p.Type == Enums.NetworkType.Structure && !NetworkParts.Any(x => x.Renaming == p);
        }

        private bool PredicatePipe(PipeNetworkPart p) {
            // Pipe counterpart of PredicateStructure, using the same Renaming exclusion.
            return p.Type == Enums.NetworkType.Pipe && !NetworkParts.Any(x => x.Renaming == p);
        }

        private bool PredicateDescr(PropertyItem p) {
            // Case-insensitive match of the display name against the current sort column;
            // _currentSortColumn must be non-null or ToLower throws.
            return p.DisplayName.ToLower() == _currentSortColumn.ToLower();
        }

        private bool PredicateRenameProperty(PropertyItem p) {
            // Uses the same comparison as PredicateDescr.
            return p.DisplayName.ToLower() == _currentSortColumn.ToLower();
        }

        bool CanRowChange(PipeNetworkPart row)
        {
            // The All tab accepts any row, while the Structure and Pipe tabs accept only rows of
            // their own type.
            return (SelectedTabIndex == Enums.WorkbookSheet.Structure && row.Type == Enums.NetworkType.Structure) ||
                (SelectedTabIndex == Enums.WorkbookSheet.Pipe && row.Type == Enums.NetworkType.Pipe) || SelectedTabIndex == Enums.WorkbookSheet.All;
        }

        void ClearSheetData()
        {
            // The bound is re-read from SortedSheet after each deletion, and the last data row
            // goes first; with a RowCount of 4, rows 3, 2 and 1 are deleted and header row 0
            // stays.
            for (int i = SortedSheet.UsedRange.RowCount; i > 1; i = SortedSheet.UsedRange.RowCount)
            {
                Workbook.ActiveWorksheet.Cells[i - 1, 0].EntireRow.Delete();
            }

            _partsTable.Rows.Clear();
            // Commits the cleared table so it carries no pending row changes into the reload.
            _partsTable.AcceptChanges();
            NetworkParts.Clear();
            // Rebuilds from the active worksheet's used range, which now holds only the header
            // row.
            ReloadData(Workbook.ActiveWorksheet.UsedRange, true);
        }

        private bool PredicateTemplateFile(string file)
        {
            // Rejects null or empty paths and any path containing the field's text.
            return !string.IsNullOrEmpty(file) && !file.Contains(IFBIPJNOINIHGPJEGLOPOBECDLELKFOHBINE);
        }

        void AddTemplateFile(string file)
        {
            Templatefiles.Add(file);
        }

        #endregion

        #endregion
    }
}
