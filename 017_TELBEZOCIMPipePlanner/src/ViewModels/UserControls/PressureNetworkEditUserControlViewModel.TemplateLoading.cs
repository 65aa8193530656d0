/*
 * Restores a saved pressure-network template, or a saved session, into the editor: network
 * selection, grid sort state, parts and property columns, custom cell values, export settings and
 * layout. LoadTemplateObject is the entry point and runs its steps in a fixed order. Parts are
 * loaded into the middle grid first, then property columns and custom cell values are added on
 * top. LoadTemplateRowsToMiddleGrid clears _dtMiddleGrid and PressureNetworkPartsAddedToWorkbook,
 * so it must run before the custom values are added. Sorting the workbook sheet and picking parts
 * from the drawing reuse the same middle-grid table and workbook view.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.Util;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.ViewModels;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DataTable = System.Data.DataTable;
using SortOrder = TELBEZO.CIM.PipePlanner.Enums.SortOrder;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
  #region PressureNetworkEditUserControlViewModel

  internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
  {

    #region Methods

    /// <summary>
    /// Applies a template, or a session when IsSession is true, to the view model. The form is
    /// disabled while it runs. A null template returns at once, but the finally block still
    /// finishes progress and re-enables the form.
    /// </summary>
    internal void LoadTemplateObject(PressureNetworkTemplate pressureNetworkTemplate, bool IsSession = false)
    {
      MainViewModel.IsFormEnable = false;
      try
      {
        if (pressureNetworkTemplate == null)
        {
          return;
        }
        UpdateProgressState(-1, "Loading template..", "Please wait...", true, false);
        // Networks are only ever set to selected here, never cleared, so a network that was
        // already selected stays selected.
        foreach (var networkInfo in PressureNetworks)
        {

          // A session stores the selected network ids directly. A template instead selects every
          // network that owns at least one saved row.
          if (IsSession)
          {
            if (pressureNetworkTemplate.SelectedNetworks != null &&
                pressureNetworkTemplate.SelectedNetworks.Any(id => id == networkInfo.NetworkId))
            {
              networkInfo.IsSelected = true;
            }
          }
          else
          {
            if (pressureNetworkTemplate.Rows != null &&
            pressureNetworkTemplate.Rows.Any(r => r.NetworkId == networkInfo.NetworkId))
            {
              networkInfo.IsSelected = true;
            }
          }
        }

        // An empty sort column keeps the current sort state rather than resetting it.
        if (!string.IsNullOrEmpty(pressureNetworkTemplate.SortColumn))
        {
          _currentSortColumn = pressureNetworkTemplate.SortColumn;
          _currentSortOrder = pressureNetworkTemplate.SortOrder;
        }


        if (!string.IsNullOrEmpty(pressureNetworkTemplate.PartsGridSortColumn))
        {
          _currentPartsListSortColumn = pressureNetworkTemplate.PartsGridSortColumn;
          _currentPartsListSortDirection = pressureNetworkTemplate.PartsGridSortOrder;
        }

        // Only the header whose text equals the saved column gets the saved direction. Every other
        // column is cleared, so the grid shows a single sort indicator.
        foreach (var c in DataGridParts.Columns)
        {
          if (c.Header.ToString() == _currentPartsListSortColumn)
          {
            c.SortDirection = _currentPartsListSortDirection;
          }
          else
          {
            c.SortDirection = null;
          }
        }
        DataGridParts.Items.Refresh();

        UpdateProgressState(55, "Processing..", "Please wait...", true, false);

        RefreshDataInAllControls(true);

        MainViewModel.IsFormEnable = false;
        if (pressureNetworkTemplate.Rows != null)
        {
          // Rows are kept only if they belong to the custom-part network or to a network in
          // PressureNetworks. For example, with networks 1 and 2 loaded, rows for networks 1, 3
          // and CustomPartPipeNetworkId keep only network 1 and the custom rows.
          LoadTemplateRowsToMiddleGrid(pressureNetworkTemplate.Rows.Where(r=>r.NetworkId == CustomPartPipeNetworkId || PressureNetworks.Any(p=>p.NetworkId == r.NetworkId)).ToList());
        }

        // Must run after the rows are loaded, because row loading clears the table and part list
        // that the custom cell values are written into.
        LoadTemplatePropertyToMiddileGrid(pressureNetworkTemplate);

        SelectedSheetWritingOption = pressureNetworkTemplate.SelectedSheetWritingOption;
        // An empty sheet name or start cell in the template leaves the current value in place.
        if (!string.IsNullOrEmpty(pressureNetworkTemplate.AppurtenanceExportSheetName))
        {
          AppurtenanceSheetName = pressureNetworkTemplate.AppurtenanceExportSheetName;
        }
        if (!string.IsNullOrEmpty(pressureNetworkTemplate.FittingExportSheetName))
        {
          FittingSheetName = pressureNetworkTemplate.FittingExportSheetName;
        }
        if (!string.IsNullOrEmpty(pressureNetworkTemplate.PipeExportSheetName))
        {
          PipeSheetName = pressureNetworkTemplate.PipeExportSheetName;
        }
        if (!string.IsNullOrEmpty(pressureNetworkTemplate.AppurtenanceStartCell))
        {
          AppurtenanceStartCell = pressureNetworkTemplate.AppurtenanceStartCell;
        }
        if (!string.IsNullOrEmpty(pressureNetworkTemplate.FittingStartCell))
        {
          FittingStartCell = pressureNetworkTemplate.FittingStartCell;
        }
        if (!string.IsNullOrEmpty(pressureNetworkTemplate.PipeStartCell))
        {
          PipeStartCell = pressureNetworkTemplate.PipeStartCell;
        }

        PartsGridVisibility = pressureNetworkTemplate.PartsGridVisibility;
        PropertiesGridVisibility = pressureNetworkTemplate.PropertiesGridVisibility;
        // Expander state follows the saved visibility, and the parts column width is restored in
        // pixels.
        IsPartsGridExpanded = pressureNetworkTemplate.PartsGridVisibility == Visibility.Visible;
        IsPropertiesGridExpanded = pressureNetworkTemplate.PropertiesGridVisibility == Visibility.Visible;
        PartsGridColumnDefinition = new GridLength(pressureNetworkTemplate.PartsGridWidth, GridUnitType.Pixel);
        RaisePropertyChanged("PropertiesGridColumnDefinition");
        ExcelExportFilePath = pressureNetworkTemplate.ExcelFileName;
        SelectedTabIndex = pressureNetworkTemplate.SelectedTabIndex;
        IsExportHeader = pressureNetworkTemplate.IsExportHeader;
        IsFittingOrPipeChecked = pressureNetworkTemplate.IsFittingOrPipeChecked;
        // The workbook is rebuilt only when a session is loaded while the All tab is selected.
        if (IsSession && SelectedTabIndex == PressureNetworkWorkSheet.All)
        {
          RefreshWorkBook();
        }
        UpdateProgressState(80, "Add properties to middle grid..", "Please wait...", true, false);
      }
      catch (Exception ex)
      {
        ExceptionHandler.Show(ex, "Error in loading template", WindowHandle);
      }
      finally
      {
        MainViewModel.FinishProgress();
        MainViewModel.IsFormEnable = true;
      }
    }

    /// <summary>
    /// An empty or null row list returns before anything is cleared, so the current grid content
    /// survives. Otherwise existing parts are removed from the sheets, and the table and the
    /// workbook part list are emptied.
    /// </summary>
    private void LoadTemplateRowsToMiddleGrid(List<PipeNetworkRow> templateRows)
    {
      if (templateRows == null || templateRows.Count == 0) return;
      if (WbViewParts.HasAnyRows()) { RemovePartsFromMiddleGrid(false); }
      _dtMiddleGrid.Rows.Clear();
      _dtMiddleGrid.AcceptChanges();
      PressureNetworkPartsAddedToWorkbook.Clear();//pressure parts and custom part for this template
      // Keeps each known network part whose id appears in any saved row, across all networks.
      var pressureNetworkPartsToAdd = PressureNetworkParts.Where(p =>
                   templateRows.Any(pressureNetWorkItem => pressureNetWorkItem.Rows.Any(r => p.NetworkPartId == r.id)))
               .ToList();

      //Custom parts
      //custom parts of network id 99999
      var customPartPipeNetwork = templateRows.FirstOrDefault(r => r.NetworkId == CustomPartPipeNetworkId);
      // Custom-part rows have no matching entry in PressureNetworkParts, so a custom part of type
      // Both is created for each saved id.
      if (customPartPipeNetwork != null)
      {
        foreach (var row in customPartPipeNetwork.Rows)
        {
          pressureNetworkPartsToAdd.Add(new PressureNetworkPart
          {
            NetworkPartId = row.id,
            NetworkInformation = new NetworkInfo { NetworkId = CustomPartPipeNetworkId },
            IsCustomPart = true,
            Type = NetworkType.Both
          });
        }
      }
      //end custom parts

      //sort all pressure network parts by indexes of order in templaterow
      var workSheetRows = new List<WorkSheetRow>();
      templateRows.ForEach(tr =>
      {
        workSheetRows.AddRange(tr.Rows);
      });
      // Saved rows from all networks are merged and ordered by their saved index to give one
      // overall id order.
      var ids = workSheetRows.OrderBy(r => r.index).Select(s => s.id).ToList();

      // Parts are sorted by their position in that id order. With ids [7, 3, 5], part 5 gets
      // position 2 and lands last. A part whose id is absent gets -1 from IndexOf and sorts ahead
      // of all listed parts.
      pressureNetworkPartsToAdd = pressureNetworkPartsToAdd.OrderBy(p => ids.IndexOf(p.NetworkPartId)).ToList();
      AddPartsToSheets(pressureNetworkPartsToAdd, true);
      UpdatePressureNetworkElementsGridData();
    }

    /// <summary>
    /// Turns each saved column id into a property item using the matching part attribute. Ids with
    /// no matching attribute are skipped. It then loads custom cell values, stores the column order
    /// for all four sheets and writes the properties to the All sheet.
    /// </summary>
    private void LoadTemplatePropertyToMiddileGrid(PressureNetworkTemplate pressureNetworkTemplate)
    {
      if (pressureNetworkTemplate.Columns == null || pressureNetworkTemplate.Columns.Count == 0) return;
      var propertiesAdded = new List<PropertyItem>();
      for (var i = 0; i < pressureNetworkTemplate.Columns.Count; i++)
      {
        var attribute = PartAttributes.FirstOrDefault(a => pressureNetworkTemplate.Columns[i] == a.Id);
        if (attribute != null)
        {
          propertiesAdded.Add(new PropertyItem
          {
            Id = attribute.Id,
            Name = attribute.Name,
            DisplayName = attribute.DisplayName,
            Group = new ExpandableGroupName { Name = $"{attribute.AttributeGroup.ReplaceUnderScoreToBlank().Trim()} - {attribute.PressureNetworkType}" },
            Type = attribute.PressureNetworkType,
            DataType = attribute.DataType,
            IsReadOnly = attribute.IsReadOnly
          });
        }
      }

      AddItemToTempPropertyList(propertiesAdded);
      LoadTemplateCustomCellValues(pressureNetworkTemplate.CustomCellValues);
      // Each sheet key is overwritten if present and added otherwise, so the template's orders
      // fully replace the previous ones.
      if (PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.All))
      {
        PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.All] = pressureNetworkTemplate.ColumnsOrderInAllTab;
      }
      else
      {
        PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.All, pressureNetworkTemplate.ColumnsOrderInAllTab);
      }

      if (PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressurePipe))
      {
        PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressurePipe] = pressureNetworkTemplate.ColumnsOrderInPipeTab;
      }
      else
      {
        PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.PressurePipe, pressureNetworkTemplate.ColumnsOrderInPipeTab);
      }

      if (PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressureFitting))
      {
        PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureFitting] = pressureNetworkTemplate.ColumnsOrderInFittingTab;
      }
      else
      {
        PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.PressureFitting, pressureNetworkTemplate.ColumnsOrderInFittingTab);
      }

      if (PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressureAppurtenance))
      {
        PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureAppurtenance] = pressureNetworkTemplate.ColumnsOrderInAppurtenanceTab;
      }
      else
      {
        PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.PressureAppurtenance, pressureNetworkTemplate.ColumnsOrderInAppurtenanceTab);
      }
      var columnOrder = pressureNetworkTemplate.ColumnsOrderInAllTab;
      // Chooses the order list for the selected tab. Any tab other than pipe, fitting or
      // appurtenance uses the All-tab order.
      switch (SelectedTabIndex)
      {
        case PressureNetworkWorkSheet.PressurePipe:
          columnOrder = pressureNetworkTemplate.ColumnsOrderInPipeTab;
          break;
        case PressureNetworkWorkSheet.PressureFitting:
          columnOrder = pressureNetworkTemplate.ColumnsOrderInFittingTab;
          break;
        case PressureNetworkWorkSheet.PressureAppurtenance:
          columnOrder = pressureNetworkTemplate.ColumnsOrderInAppurtenanceTab;
          break;
        default:
          columnOrder = pressureNetworkTemplate.ColumnsOrderInAllTab;
          break;
      }
      // Properties are placed by the position of their upper-cased display name in the chosen
      // order. Names not in the list get -1 and come first.
      var propertiesToAddToWorkBookWorkSheet = PropertiesAddedToWorkbook.OrderBy(p => columnOrder.IndexOf(p.DisplayName.ToUpper())).ToList();
      AppendPropertyItemToSheet(propertiesToAddToWorkBookWorkSheet, WorkSheetAll);
      var currentTabExpanderState = GetCurrentTabPropertyGroupExpanderState();
      UpdatePropertyGridData(currentTabExpanderState);    
    }

    /// <summary>
    /// Writes each saved custom value into _dtMiddleGrid and registers any missing row or column,
    /// so values can be restored even for rows and columns the template did not otherwise add.
    /// </summary>
    private void LoadTemplateCustomCellValues(List<CustomCellValue> customCellValues)
    {
      foreach (var customCellValue in customCellValues)
      {
        // Find looks up by the table's primary key. If no row matches, a new row with that id is
        // created and added to the table's Rows.
        var dr = _dtMiddleGrid.Rows.Find(customCellValue.RowId);
        // A null result means the id is not in the table yet, so a row carrying only that id is
        // created and added here.
        if (dr == null)
        {
          dr = _dtMiddleGrid.NewRow();
          dr["ID"] = customCellValue.RowId;
          _dtMiddleGrid.Rows.Add(dr);
        }
        // A row id that is not already a workbook part is registered as a custom part in the
        // custom-part network.
        if (!PressureNetworkPartsAddedToWorkbook.Any(p => p.NetworkPartId == customCellValue.RowId))
        {
          PressureNetworkPartsAddedToWorkbook.Add(new PressureNetworkPart
          {
            NetworkPartId = customCellValue.RowId,
            IsCustomPart = true,
            NetworkInformation = new NetworkInfo { NetworkId = CustomPartPipeNetworkId },
            Type = NetworkType.Both
          });
        }
        if (!_dtMiddleGrid.Columns.Contains(customCellValue.ColumnName))
        {
          _dtMiddleGrid.Columns.Add(customCellValue.ColumnName);
        }
        // A column name that is not yet a workbook property becomes a custom property with a
        // freshly generated id in the custom group.
        if (!PropertiesAddedToWorkbook.Any(p => p.Name == customCellValue.ColumnName))
        {
          PropertiesAddedToWorkbook.Add(new PropertyItem
          {
            Id = GetNewPropertyId(),
            Name = customCellValue.ColumnName,
            DisplayName = customCellValue.ColumnName,
            IsCustomProperty = true,
            Type = NetworkType.Both,
            Group = new ExpandableGroupName { Name = AttributeGroup.Custom }
          });
        }
        dr[customCellValue.ColumnName] = customCellValue.Value;
      }
      // Commits all written values in one step after the loop.
      _dtMiddleGrid.AcceptChanges();
    }

    /// <summary>
    /// Sorts the active worksheet's rows by a property's display name and rewrites the sheets in
    /// that row order. An explicit sortOrder is used as given. Repeating the current column toggles
    /// between Asc and Desc. A new column starts at Asc.
    /// </summary>
    private void SortWorkBookSheetByProperty(string sortByProperty, SortOrder sortOrder = SortOrder.None)
    {
      var workSheet = WbViewParts.ActiveWorksheet;
      SetCustomColumnTypeBasedOnValues();
      var wbUsedRange = workSheet.UsedRange;
      var dataSource = (DataTable)_dtMiddleGrid;
      var sortByPropertyDataType = AttributeDataType.StringAttribute;
      // The property is matched case-insensitively. If none matches, the sort falls back to string
      // comparison on _dtMiddleGrid.
      if (PropertiesAddedToWorkbook.FirstOrDefault(p => p.DisplayName.ToLower() == sortByProperty.ToLower()) is { } sortProperty)
      {
        sortByPropertyDataType = sortProperty.DataType;
        if (sortProperty.IsCustomProperty)
        {
          // For a custom property, the rows are read back from the worksheet instead of from
          // _dtMiddleGrid.
          dataSource = WbViewParts.GetDataIntoDataTableFromWorkSheet(PropertiesAddedToWorkbook);
        }
      }
      // With no rows, nothing is sorted and the stored sort column and order stay unchanged.
      if (dataSource != null && dataSource.Rows.Count > 0)
      {
        // The ID column is compared as a number, so 2 sorts before 10 rather than after it as text
        // would.
        if (sortByProperty.ToLower() == "id")
        {
          sortByPropertyDataType = AttributeDataType.DoubleAttribute;
        }
        try
        {
          DataView dv;
          if (sortOrder != SortOrder.None)
          {
            dv = dataSource.SortByOrder(sortByProperty, sortByPropertyDataType, sortOrder);
            _currentSortOrder = sortOrder;
          }
          else if (!string.IsNullOrEmpty(_currentSortColumn) && _currentSortColumn == sortByProperty)
          {
            // Any current order other than Asc, including None, flips to Asc.
            if (_currentSortOrder == SortOrder.Asc)
            {
              sortOrder = SortOrder.Desc;
              _currentSortOrder = SortOrder.Desc;
            }
            else
            {
              sortOrder = SortOrder.Asc;
              _currentSortOrder = SortOrder.Asc;
            }
            dv = dataSource.SortByOrder(sortByProperty, sortByPropertyDataType, sortOrder);
          }
          else
          {
            _currentSortOrder = SortOrder.Asc;
            dv = dataSource.ApplySort((r1, r2) => Common.CompareValues(r1, r2, sortByProperty, sortByPropertyDataType), sortByProperty, sortByPropertyDataType, _currentSortOrder);
          }
          _currentSortColumn = sortByProperty;

          // Only the ID column of the sorted view is kept, and it drives the order in which the
          // sheets are refilled.
          var sortedRowIds = dv.ToTable().AsEnumerable().Select(r => r.Field<object>("ID")).ToList();

          RefillSheets(sortedRowIds);
        }
        catch (Exception)
        {
          // On any sorting error, the sheets are refilled in the table's current row order.
          RefillSheets(_dtMiddleGrid.AsEnumerable().Select(r => r.Field<object>("ID")).ToList());
        }
        ReorderPartsListAddedToWorkbook();
        // Thin dark borders are applied to the used range captured before the sheets were
        // refilled.
        wbUsedRange.Borders.Color = Color.FromArgb(10, 10, 10);
        wbUsedRange.Borders.Weight = BorderWeight.Thin;
      }
    }

    /// <summary>
    /// Ends the workbook view's edit first, then adds the parts selected in the current document.
    /// </summary>
    private void PickPartsFromCAD(object parameters)
    {
      WbViewParts.EndEditWorkbookView();
      AddSelectedPartsFromDocument();
    }

    #endregion

  }
  #endregion
}
