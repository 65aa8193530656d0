using TELBEZO.C3D.Shared.Helpers;
using TELBEZO.C3D.Shared.Utilities;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.Windows;
using TELBEZO.Wpf.Shared;
using PipePlanner.Resources;
using PipePlanner.Utilities;
using SpreadsheetGear;
using SpreadsheetGear.Calculation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
    {
        #region Discard Changes Click Event Handler 

        /// <summary>
        /// Discard Changes Click event handler.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        private void DiscardChanges_Click(object sender, RoutedEventArgs e)
        {
            // Passing false makes the new columns go after the selection rather than before it.
            DiscardOrRevealChanges(false);
        }

        #endregion

        #region Reveal Changes Click Event Handler 

        /// <summary>
        /// Reveal Changes Click event handler.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        private void RevealChanges_Click(object sender, RoutedEventArgs e)
        {
            // The default argument of true makes the new columns go before the selection.
            DiscardOrRevealChanges();
        }

        #endregion

        #region Method to discard or reveal changes in the custom columns

        /// <summary>
        /// Method to insert new custom columns before or after the selected range.
        /// </summary>
        private void DiscardOrRevealChanges(bool revert = true)
        {
            // This inserts one custom column per selected column. Every column goes in at the same
            // index, so each new one pushes the earlier ones right. The header name and ID are
            // worked out again on each pass, so each column gets a distinct name and ID.
            try
            {
                // Get the lock.
                Workbook.GetLock();

                // Get the allocated cells.
                IRange cells = Workbook.ActiveWorksheet.Cells;

                // Iterate through the selected range and add the columns as per the count selected.
                for (int iterator = 0; iterator < Workbook.RangeSelection.ColumnCount; iterator++)
                {
                    // Find the column name.
                    string propertyName = FindNextCustomColumnName();

                    // Column Index.
                    int columnIndex = revert ? Workbook.RangeSelection.Column : Workbook.RangeSelection.Column + Workbook.RangeSelection.ColumnCount;

                    // Insert the column,
                    cells[0, columnIndex].EntireColumn.Insert(InsertShiftDirection.Down);

                    // Clear the range.
                    cells[0, columnIndex].EntireColumn.Clear();

                    // Name the cell which is the header of the column.
                    cells[0, columnIndex].Value = propertyName;

                    // Apply title formatting.
                    Common.ApplyCellFormat(cells[0, columnIndex]);

                    // Set the column width.
                    cells[0, columnIndex].ColumnWidth = 12;

                    // Row 0 is the header and was formatted above, so borders start at row 1. The
                    // bound comes from the used range, so only rows that already hold data get
                    // formatted.
                    for (int row = 1; row < Workbook.ActiveWorksheet.UsedRange.RowCount; row++)
                    {
                        //Apply Border around the cell.
                        Workbook.ActiveWorksheet.Cells[row, columnIndex].Borders.Color = SpreadsheetGear.Color.FromArgb(10, 10, 10);
                        //Apply Border around the cell.
                        Workbook.ActiveWorksheet.Cells[row, columnIndex].Borders.Weight = BorderWeight.Thin;
                        // Fit the text in the cell.
                        Workbook.ActiveWorksheet.Cells[row, columnIndex].HorizontalAlignment = HAlign.Center;
                    }

                    // Add the new attribute to dictionaries.
                    PropertyView_NetworkPartAttributesDictionary.Insert(columnIndex - 1, new PropertyItem
                    {
                        Id = FindUniqueID(),
                        Name = propertyName,
                        DisplayName = propertyName,
                        IsCustomProperty = true,
                        Type = NetworkType.Both,
                        Group = new ExpandableGroupName() { Name = AttributeGroup.Custom }
                    });

                    // Add column to the DataTable representing the Column.
                    if (!DataPartsDictionary.Columns.Contains(propertyName))
                    {
                        // Columns are added by name only when missing, so a name that is already
                        // present reuses its column.
                        DataPartsDictionary.Columns.Add(propertyName);
                        // Committing at once keeps the new column from being seen as a pending
                        // change.
                        DataPartsDictionary.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxes.WarningMessageBox(ex.Message);
            }
            finally
            {
                // The lock is released even when an insert fails part way. Columns that were
                // already inserted stay in the sheet and in the lists.
                Workbook.ReleaseLock();
            }
        }

        #endregion

        #region Method to find the unique ID

        /// <summary>
        /// Candidates start one past the highest stored attribute ID and skip any ID already used
        /// by a property item. For example, a stored maximum of 40 with items using 41 and 42 gives
        /// 43. Enumerable.Max throws on an empty sequence, so at least one attribute must exist.
        /// </summary>
        private int FindUniqueID()
        {
            int newId = PressureNetworkParts_Attributes.Max(x => x.PressureNetworkPartAttributeID) + 1;

            while (PropertyView_NetworkPartAttributesDictionary.Any(e => e.Id == newId))
                newId++;
            return newId;
        }
        #endregion

        #region Method to find the NextCustom ColumnName

        /// <summary>
        /// Find Next Custom Column Name
        /// </summary>
        /// <returns>The next custom column name</returns>
        private string FindNextCustomColumnName()
        {
            // With no property of type Both there is nothing to number after, so the plain
            // resource name is returned without a suffix.
            if (!PropertyView_NetworkPartAttributesDictionary.Any(info => Equals(info.Type,NetworkType.Both)))
                return ResourcesUtility.GetResourceString(ResourcesUtility.propertySetData_NewProperty);

            // The resource base name and every non-digit are stripped from each Both-type name.
            // Each digit string goes through GetInteroprability, and one above the largest result
            // becomes the suffix.
            int maxValue =
                PropertyView_NetworkPartAttributesDictionary.Where(info => Equals(info.Type, NetworkType.Both))
                    .Select(info => info.Name.Replace(ResourcesUtility.GetResourceString(ResourcesUtility.propertySetData_NewProperty), string.Empty))
                    .Max(info => Regex.Replace(info, @"[\D]", string.Empty)
                        .GetInteroprability()) + 1;

            return $"{ResourcesUtility.GetResourceString(ResourcesUtility.propertySetData_NewProperty)}{maxValue}";
        }

        #endregion

        #region Method to find the unique part ID

        /// <summary>
        /// This follows the same rule as FindUniqueID, applied to part IDs. It starts one past the
        /// stored maximum and skips IDs already in the parts collection. An empty
        /// PressureNetworkParts makes Max throw.
        /// </summary>
        private long FindUniquePartID()
        {
            long newId = PressureNetworkParts.Max(x => x.NetworkPartId) + 1;

            while (PressureNetworks_PartsCollection.Any(e => e.NetworkPartId == newId))
                newId++;
            return newId;
        }
        #endregion

        /// <summary>
        /// Method to check if any of the selected column's attribute is read-only ot is numeric in nature.
        /// </summary>
        /// <param name="rangeSelection">The Range</param>
        /// <returns>If the attribute is read-only or numeric</returns>
        internal bool IsNumericOrReadOnlyColumnFound(IRange rangeSelection)
        {
            // By Default it's false.
            bool readOnlyFound = false;

            // The header row and column 0, which holds the part ID, always count as blocked for
            // editing.
            if (rangeSelection.Row == 0 || rangeSelection.Column ==0)
                return true;
                
            // Find the property on the basis of the column for the first selected cell.
            PropertyItem propertyDummy =
                Workbook.ActiveWorksheet.Cells[rangeSelection.Row, rangeSelection.Column].FindPropertyOnBasisOfCell(
                    Workbook, PropertyView_NetworkPartAttributesDictionary);

            // If the First Selected item is Read-Only
            readOnlyFound = propertyDummy != null &&  propertyDummy.IsReadOnly;

            // Iterate through all the columns.
            for (int columnIterator = rangeSelection.Column + 1; columnIterator < rangeSelection.Column + rangeSelection.ColumnCount; columnIterator++)
            {
                // Find the property on the basis of the column.
                PropertyItem propertyResult =
                    Workbook.ActiveWorksheet.Cells[0, columnIterator].FindPropertyOnBasisOfCell(
                        Workbook, PropertyView_NetworkPartAttributesDictionary);

                // If the property is null, skip it.
                if (propertyResult == null)
                    continue;

                // If the Property is Read-Only or If the Property is Double Attribute, we will return True.
                if (propertyResult.IsReadOnly ||
                    propertyDummy != null && propertyDummy.DataType == AttributeDataType.DoubleAttribute &&
                    propertyResult.DataType == AttributeDataType.DoubleAttribute ||
                    propertyResult.DataType == AttributeDataType.DoubleAttribute
                    )
                {
                    // One blocking column is enough, so the scan stops at the first one.
                    readOnlyFound = true;
                    break;
                }
            }

            // Only the first column is looked up through the selected cell. The remaining columns
            // are resolved from their header cell in row 0.
            return readOnlyFound;
        }

        /// <summary>
        /// Method to sort the underlying dictionary on the basis of the event the command is raised.
        /// </summary>
        /// <param name="rangeSelection">The range.</param>
        internal void SortUnderlyingDictionariesOnBasisOfEvents(IRange rangeSelection)
        {
            try
            {
                // All sheet reads and part updates happen inside the workbook lock. The finally
                // block below still commits the DataTable if the body throws.
                Workbook.WithLock(() =>
                {
                    // Get the column name from the first selected cell.
                    string columnName = Workbook.ActiveWorksheet.Cells[0, rangeSelection.Column].Value.AsString();

                    // Find the property on the basis of the column.
                    PropertyItem propertyResult =
                        Workbook.ActiveWorksheet.Cells[rangeSelection.Row, rangeSelection.Column].FindPropertyOnBasisOfCell(
                            Workbook, PropertyView_NetworkPartAttributesDictionary)
                            ?? PropertyView_NetworkPartAttributesDictionary.FirstOrDefault(
                            info => string.Equals(info.Name, columnName, StringComparison.OrdinalIgnoreCase)
                                    || string.Equals(info.DisplayName, columnName, StringComparison.OrdinalIgnoreCase));


                    // If we were not able to find the property of the column or if it's read-only,
                    // raise a warning message.
                    if (propertyResult == null)
                    {
                        // Without a matching property there is no data type or attribute to write
                        // with, so nothing changes.
                        MessageBoxes.WarningMessageBox(
                            ResourcesUtility.GetResourceString(PipePlanner.Resources.LocalizedResource
                                .AttributesColumnNameToBeModifiedErrorMessage));
                        return;
                    }

                    // The property item's Id is matched against the stored attribute IDs.
                    int index = propertyResult.Id;

                    // index Attribute.
                    PressureNetworkPartAttribute attribute =
                        PressureNetworkParts_Attributes.FirstOrDefault(info => Equals(info.PressureNetworkPartAttributeID, index));

                    // Without a stored attribute there is nothing to write to, so nothing changes.
                    if (attribute == null)
                    {
                        MessageBoxes.WarningMessageBox(
                            ResourcesUtility.GetResourceString(PipePlanner.Resources.LocalizedResource
                                .AttributesColumnNameToBeModifiedErrorMessage));
                        return;
                    }

                    // Determine if FlowDirection need to reverse.
                    bool isFlowDirectionReverse = false;
                    // The reverse flag comes only from the first selected list item and applies to
                    // every row in the range.
                    if (CustomListView.SelectedItems.Count > 0)
                    {
                        // The selected item is cast directly, so the list must hold
                        // PipePlannerPressureNetworkHelper items.
                        isFlowDirectionReverse = ((PipePlannerPressureNetworkHelper)CustomListView.SelectedItems[0]).FlowDirection == FlowDirection.Backward;
                    }

                    // Iterate through the selected range.
                    for (int rowIterator = rangeSelection.Row; rowIterator < rangeSelection.Row + rangeSelection.RowCount; rowIterator++)
                    {
                        // Columns run from the selection's first column up to the end of the
                        // selection. Every value is still converted using the single property
                        // found above.
                        for (int columnIterator = rangeSelection.Column; columnIterator < rangeSelection.Column + rangeSelection.ColumnCount; columnIterator++)
                        {
                            // Get the ID.
                            long styleID = Workbook.ActiveWorksheet.Cells[rowIterator, 0].Value.ToLong();

                            // Item read.
                            PressureNetworkPart pressureNetwork = PressureNetworkParts.FirstOrDefault(info => Equals(info.NetworkPartId, styleID));

                            // Rows whose ID matches no part, such as blank rows, are skipped.
                            if (pressureNetwork == null)
                                continue;

                            // The cell value is cast directly, so every visited cell must hold a
                            // PipePlannerValuesWrapper.
                            PipePlannerValuesWrapper valueHelper = (PipePlannerValuesWrapper)Workbook.ActiveWorksheet.Cells[rowIterator, columnIterator].Value;

                            object valueObject;

                            string value = valueHelper.Value.ToString();
                            // The value is converted to match the attribute's data type. Booleans
                            // are stored as integers and doubles use the wrapper's Double.
                            switch (propertyResult.DataType)
                            {
                                case AttributeDataType.BooleanAttribute:
                                    valueObject = value.ToInt();
                                    break;

                                case AttributeDataType.ListAttribute:
                                case AttributeDataType.TextAttribute:
                                    valueObject = value;
                                    break;

                                case AttributeDataType.DateAttribute:
                                    valueObject = value.ToDateTime();
                                    break;

                                case AttributeDataType.DoubleAttribute:
                                    valueObject = valueHelper.Double;
                                    break;

                                default:
                                    // An unknown data type skips this cell and writes nothing.
                                    continue;
                            }
                            // When the first selected item runs backward, forward and backward
                            // list values are swapped. The swap happens only in the property's own
                            // sheet column.
                            if (attribute.Description.StartsWith("FlowDirection") && isFlowDirectionReverse)
                            {
                                if (propertyResult.DataType == AttributeDataType.ListAttribute &&
                                Equals(valueObject, PipePlannerConstant.FLOW_DIRECTION_VALUE_FORWARD))
                                {
                                    if (columnIterator == propertyResult.PositionInSheet)
                                        valueObject = PipePlannerConstant.FLOW_DIRECTION_VALUE_BACKWARD;
                                }
                                else if (propertyResult.DataType == AttributeDataType.ListAttribute &&
                                Equals(valueObject, PipePlannerConstant.FLOW_DIRECTION_VALUE_BACKWARD))
                                {
                                    if (columnIterator == propertyResult.PositionInSheet)
                                        valueObject = PipePlannerConstant.FLOW_DIRECTION_VALUE_FORWARD;
                                }
                            }

                            // A value is added only when the part has none yet for this attribute.
                            // Parts that already hold one keep it, and their DataTable row is not
                            // touched.
                            if (pressureNetwork.PartAttributeValues.Keys.All(x => x.PressureNetworkPartAttributeID != index))
                            {
                                pressureNetwork.PartAttributeValues.Add(attribute, valueObject);
                            }
                            else
                            {
                                continue;
                            }

                            #region TEMP_PIPE_PART
                                                        
                            // Find the Item in the DataTable.
                            DataRow[] result = DataPartsDictionary.Select(string.Format("Id = {0}", pressureNetwork.NetworkPartId));

                            // A part with no row in the DataTable keeps the new attribute value,
                            // but no table cell is written.
                            if (result.Length <= 0)
                                continue;

                            // Set the Value.
                            result[0][attribute.Description] = valueObject;
                            // Committing after each cell keeps the table free of pending row
                            // changes.
                            DataPartsDictionary.AcceptChanges();

                            #endregion
                        }

                    }
                });
            }
            finally
            {
                // Accept the changes in the Data Table.
                DataPartsDictionary.AcceptChanges();
            }
        }

        /// <summary>
        /// Method to find the template.
        /// </summary>
        /// <returns>The parsed PressureNetworkTemplate.</returns>
        internal PressureNetworkTemplate FindTemplate(bool saveSelectedNetworks = false)
        {
            // This collects everything needed to rebuild the editor later: column order per sheet,
            // rows per network, custom cell values, grid layout, export settings and sort state.
            PressureNetworkTemplate template = new PressureNetworkTemplate();

            // The selected network list is filled only when requested, so otherwise
            // SelectedNetworks stays unset.
            if (saveSelectedNetworks)
            {
                template.SelectedNetworks = new List<long>();

                // Collect the selected networks.
                foreach (NetworkInfo network in PressureNetworks)
                {
                    if (network.IsSelected)
                    {
                        template.SelectedNetworks.Add(network.NetworkId);
                    }
                }
            }

            // Write single sheet.
            WriteSingleSheetInTemplate(template);
            
            // Start Creating the rows.
            template.Rows = new List<PipeNetworkRow>();

            // Parts are grouped by network. Each part records its ID and its current row index in
            // the workbook, so row order can be restored.
            foreach (PressureNetworkPart partItem in PressureNetworks_PartsCollection)
            {
                // Find the network.
                PipeNetworkRow rowValue = template.Rows.FirstOrDefault(info => info.NetworkId == partItem.NetworkInformation.NetworkId);

                // If it's null, create a new network.
                if (rowValue == null)
                {
                    // The first part seen for a network creates that network's entry.
                    rowValue = new PipeNetworkRow
                    {
                        NetworkId = partItem.NetworkInformation.NetworkId
                    };

                    // Add the network to the list.
                    template.Rows.Add(rowValue);
                }

                // Initialize a new worksheet row.
                rowValue.Rows = rowValue.Rows ?? new List<WorkSheetRow>();

                // Add the row.
                rowValue.Rows.Add(new WorkSheetRow()
                {
                    id = partItem.NetworkPartId,
                    index = Workbook.GetPartIndexInWorkbook(partItem.NetworkPartId)
                });

            }

            //Adding the pressure network's custom column value
            template.CustomCellValues = GetCellCollectionData();

            //Adding the export excel file name
            template.ExcelFileName = ExcelExportFilePath;

            // Adding the part grid displaying width
            template.PartsGridWidth = IsPartsGridExpanded ? PartsGridColumnDefinition.Value : PartsGridTempWidth.Value;
            // Adding the part grid visibility
            template.PartsGridVisibility = PartsGridVisibility;
            
            // Adding the property grid visibility
            template.PropertiesGridVisibility = PropertiesGridVisibility;

            // Adding the Appurtenance sheet name
            template.AppurtenanceExportSheetName = AppurtenanceSheetName;

            // Adding the Fitting sheet name
            template.FittingExportSheetName = FittingSheetName;

            // Adding the Pipe sheet name
            template.PipeExportSheetName = PipeSheetName;

            // Adding the Appurtenance start cell
            template.AppurtenanceStartCell = AppurtenanceStartCell;

            // Adding the Fitting start cell
            template.FittingStartCell = FittingStartCell;

            // Adding the Pipe start cell
            template.PipeStartCell = PipeStartCell;

            // The network sort is saved only when one is active. The parts grid sort is always
            // saved, even when empty.
            if (!string.IsNullOrEmpty(PressureNetworkCurrentSortState))
            {
                template.SortColumn = PressureNetworkCurrentSortState;
                template.SortOrder = PressureNetworkSortOrder;
            }

            template.PartsGridSortColumn = PartsGridCurrentSortState;
            template.PartsGridSortOrder = PartsGridSortOrder;

            // Adding the selected option to distinguish the template type.
            template.SelectedSheetWritingOption = SelectedSheetWritingOption;
            // These options decide how the export writes sheets and whether it writes headers.
            template.IsExportHeader = IsExportHeader;

            // Adding Fitting Option.

            template.IsFittingOrPipeChecked = IsFittingOrPipeChecked;
            
            // Adding the selected tab index. 
            template.SelectedTabIndex = SelectedTabIndex;

            // This runs after the tab index has been captured, so the saved index is the one shown
            // before the call.
            SelectPipeSheet(SelectedTabIndex);

            // The returned template holds references to the live lists for column orders, not
            // copies.
            return template;
        }

        /// <summary>
        /// Method to write the the single sheets.
        /// </summary>
        /// <param name="template">The template reference.</param>
        private void WriteSingleSheetInTemplate(PressureNetworkTemplate template)
        {
            // Store the current header order of the sheets.
            SaveSelectedSheetHeaderDetails();

            // Write columns for the 'All' worksheet.
            CreateColumnsOrderInSheet(template, PressureNetworkWorkSheet.All);

            // Write columns for the pressure appurtenance worksheet.
            CreateColumnsOrderInSheet(template, PressureNetworkWorkSheet.PressureAppurtenance);

            // Write columns for the pressure fitting worksheet.
            CreateColumnsOrderInSheet(template, PressureNetworkWorkSheet.PressureFitting);

            // Write columns for the pressure pipe worksheet.
            CreateColumnsOrderInSheet(template, PressureNetworkWorkSheet.PressurePipe);

            // Add columns.
            template.Columns = new List<int>();

            // Add all the columns.
            foreach (PropertyItem column in PropertyView_NetworkPartAttributesDictionary)
            {
                // IDs are saved in list order, which follows the sheet's column order offset by
                // the ID column.
                template.Columns.Add(column.Id);
            }
        }

        /// <summary>
        /// Write sheet.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="sheetType">The type of sheet.</param>
        private void CreateColumnsOrderInSheet(PressureNetworkTemplate template, PressureNetworkWorkSheet sheetType)
        {
            // If the sheet type is pressure pipe...
            if (Equals(sheetType, PressureNetworkWorkSheet.PressurePipe))
            {
                //Update the column names in Excel sheet , while Add or Rename.

                //Check if there are any saved order data
                if (SelectedSheetHeaderDetails.Keys.Contains(PressureNetworkWorkSheet.PressurePipe))
                    //restore the saved order to the settings data from memory
                    template.ColumnsOrderInPipeTab = SelectedSheetHeaderDetails[PressureNetworkWorkSheet.PressurePipe];

                // Add the columns.
                IEnumerable<string> newcolumns = PropertyView_NetworkPartAttributesDictionary
                    .Where(t => Equals(t.Group.Name, AttributeGroup.Custom))
                    .Select(t => t.Name);

                //Check if the column is already in the list, if Not Found Add it
                template.ColumnsOrderInPipeTab.AddRange(newcolumns.Where(NewColumn=>!template.ColumnsOrderInPipeTab.Contains(NewColumn)));
            }
            // If the sheet type is pressure fitting...
            else if (Equals(sheetType, PressureNetworkWorkSheet.PressureFitting))
            {
                // Initialize the column name.
                if (SelectedSheetHeaderDetails.Keys.Contains(PressureNetworkWorkSheet.PressureFitting))
                    template.ColumnsOrderInFittingTab = SelectedSheetHeaderDetails[PressureNetworkWorkSheet.PressureFitting];
                
                // Iterate through all the columns.
                IEnumerable<string> newcolumns = PropertyView_NetworkPartAttributesDictionary
                    .Where(t => Equals(t.Group.Name, AttributeGroup.Custom))
                    .Select(t => t.Name);
                // Custom columns missing from the saved order are appended at the end, and
                // existing names are not duplicated. The saved list is assigned by reference, so
                // this also extends the entry stored in SelectedSheetHeaderDetails.
                template.ColumnsOrderInFittingTab.AddRange(newcolumns.Where(NewColumn => !template.ColumnsOrderInFittingTab.Contains(NewColumn)));

            }
            // If the sheet type is pressure appurtenance...
            else if (Equals(sheetType, PressureNetworkWorkSheet.PressureAppurtenance))
            {
                // Initialize the column name.
                if (SelectedSheetHeaderDetails.Keys.Contains(PressureNetworkWorkSheet.PressureAppurtenance))
                    template.ColumnsOrderInAppurtenanceTab = SelectedSheetHeaderDetails[PressureNetworkWorkSheet.PressureAppurtenance];
                
                // Only custom group properties are appended. Built-in columns come only from the
                // saved order.
                IEnumerable<string> newcolumns = PropertyView_NetworkPartAttributesDictionary
                    .Where(t => Equals(t.Group.Name, AttributeGroup.Custom))
                    .Select(t => t.Name);
                
                // Iterate through all the columns.
                template.ColumnsOrderInAppurtenanceTab.AddRange(newcolumns.Where(NewColumn => !template.ColumnsOrderInAppurtenanceTab.Contains(NewColumn)));

            }
            // If the sheet type is all.
            else if (Equals(PressureNetworkWorkSheet.All, sheetType))
            {
                // Initialize the column name.
                if (SelectedSheetHeaderDetails.Keys.Contains(PressureNetworkWorkSheet.All))
                    template.ColumnsOrderInAllTab = SelectedSheetHeaderDetails[PressureNetworkWorkSheet.All];

                // Iterate through all the columns.
                //Check if the column is already in the list, if Not Found Add it
                template.ColumnsOrderInAllTab.AddRange(
                    PropertyView_NetworkPartAttributesDictionary.Where(info => Equals(info.Group.Name, AttributeGroup.Custom) && !template.ColumnsOrderInAllTab.Contains(info.Name)).Select(property => property.Name));
            }
        }
    }
}
