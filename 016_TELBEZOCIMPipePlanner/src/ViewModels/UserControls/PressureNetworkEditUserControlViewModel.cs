/*
 * Restores a saved pressure network editor configuration into the view model.
 * LoadPreviousConfiguration reads the selected template file as JSON and passes the result to
 * LoadPressureNetworkEditTemplate. That method reselects networks and restores sort, layout and
 * export settings, then rebuilds the part rows through UpdatePressureNetworkDataRows and the
 * columns through UpdateXmlTemplates. UpdateXmlTemplates calls UpdateCustomCellValues, which
 * writes custom cells into the shared part data table and adds any custom columns and properties
 * they need. Order matters: the part table is cleared and refilled before custom cells are written
 * into it, and custom properties exist before the columns are ordered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.Wpf.Shared;
using System.Data;
using Newtonsoft.Json;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    internal partial class PressureNetworkEditUserControlViewModel : TELBEZO.C3D.Shared.ViewModels.CivilViewModelBase
    {
        /// <summary>
        ///     Saved configurations which are shown in the grid
        /// </summary>
        internal void LoadPreviousConfiguration()
        {
            // The path joins the folder and template name with a backslash; the default template
            // name is used as it is, while any other name gets the edit-template extension
            // appended.
            var templateFile = $"{TemplateFolderPath}{@"\"}{SelectedTemplate}";
            if (SelectedTemplate != Common.PNDefaultTemplateName) templateFile += Common.PNEditTemplateExtension;
            // When the folder or file is missing nothing is loaded, but properties are still
            // refreshed below.
            if (Directory.Exists(TemplateFolderPath) && File.Exists(templateFile))
            {
                using (var r = new StreamReader(templateFile))
                {
                    var json = r.ReadToEnd();
                    // Any exception from deserializing, or one escaping the template load, is
                    // caught and ignored here, so steps already applied stay applied.
                    try
                    {
                        var pressureNetworkTemplate = JsonConvert.DeserializeObject<PressureNetworkTemplate>(json);
                        LoadPressureNetworkEditTemplate(pressureNetworkTemplate);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Under the INotifyPropertyChanged convention a null property name signals that every
            // property changed, so all bindings refresh whether or not a template was loaded.
            RaisePropertyChanged(null);
        }

        /// <summary>
        ///     Load Pressure network edit template
        /// </summary>
        /// <param name="pn">Single pressure network template object</param>
        /// <param name="isInitialLoad">Is load template during initial control load</param>
        internal void LoadPressureNetworkEditTemplate(PressureNetworkTemplate pn, bool isInitialLoad = false)
        {
            var progress = new ProgressEventArgs(true);
            // The form is disabled before the null check; because the early return sits inside the
            // try, the finally block still finishes the progress and re-enables the form.
            ExecutionUserControlVm.IsFormEnable = false;
            try
            {
                if (pn == null)
                    return;
                UpdateProgressState(-1, "Loading Template", "Please wait");
                // Networks are only switched on here, never off. On initial load the saved
                // SelectedNetworks ids decide; otherwise a network is selected when a saved row's
                // second cell, unboxed as a long, equals its NetworkId.
                foreach (var network in PressureNetworks)
                {
                    if (isInitialLoad)
                    {
                        if (pn.SelectedNetworks != null &&
                            pn.SelectedNetworks.Any(networkId => networkId == network.NetworkId))
                            network.IsSelected = true;
                    }
                    else
                    {
                        if (pn.Rows != null && pn.Rows.Any(row => (long) row.Cells[1].Value == network.NetworkId))
                            network.IsSelected = true;
                    }
                }

                // Sort column and order are restored as a pair, and only when a column name was
                // saved; otherwise the current sort stays.
                if (!string.IsNullOrEmpty(pn.SortColumn))
                {
                    FAEIMMOBOHGPAIMDOIMKLAFLPEONNJBPLCCI = pn.SortColumn;
                    IMPOPILDMKIADOJLNFLNDPBNJNHJMPCNIBDM = pn.SortOrder;
                }

                if (!string.IsNullOrEmpty(pn.PartsGridSortColumn))
                {
                    DHLCEHLJMKGDBAOJAIBPNGAAMANINCCJGLKE = pn.PartsGridSortColumn;
                    GEPKJLKOKAFLIDBALFALBLOMOENPKFCMLABE = pn.PartsGridSortOrder;
                }

                // Only the column whose header text matches the saved parts sort column gets a
                // direction, and every other column is cleared. For example, a saved "Size" with
                // Descending marks just that column Descending.
                foreach (var c in PartsDataGrid.Columns)
                {
                    if (c.Header.ToString() == DHLCEHLJMKGDBAOJAIBPNGAAMANINCCJGLKE)
                    {
                        c.SortDirection = GEPKJLKOKAFLIDBALFALBLOMOENPKFCMLABE;
                    }
                    else
                    {
                        c.SortDirection = null;
                    }
                }

                // Refresh makes the grid re-read its items so the new sort applies.
                PartsDataGrid.Items.Refresh();
                UpdateProgressState(55, "Updating Data", "Please wait");
                TreeViewControl(true);
                // The form is disabled again after the tree view update and stays so until the
                // finally block.
                ExecutionUserControlVm.IsFormEnable = false;
                // Only rows with Id up to 1000 are passed on; 1000 is the id
                // UpdatePressureNetworkDataRows reads as the custom part row, so that row is kept.
                if (pn.Rows != null)
                    UpdatePressureNetworkDataRows(pn.Rows.Where(t => t.Id <= 1000).ToList());
                // This runs after the data rows are rebuilt because it writes custom cell values
                // into the freshly cleared part table.
                UpdateXmlTemplates(pn);
                SelectedSheetWritingOption = pn.SelectedSheetWritingOption;
                // Each sheet name and start cell is overwritten only when the template holds a
                // non-empty value; otherwise the current setting stays.
                if (!string.IsNullOrEmpty(pn.AppurtenanceExportSheetName))
                    AppurtenanceSheetName = pn.AppurtenanceExportSheetName;
                if (!string.IsNullOrEmpty(pn.FittingExportSheetName))
                    FittingSheetName = pn.FittingExportSheetName;
                if (!string.IsNullOrEmpty(pn.PipeExportSheetName))
                    PipeSheetName = pn.PipeExportSheetName;
                if (!string.IsNullOrEmpty(pn.AppurtenanceStartCell))
                    AppurtenanceStartCell = pn.AppurtenanceStartCell;
                if (!string.IsNullOrEmpty(pn.FittingStartCell))
                    FittingStartCell = pn.FittingStartCell;
                if (!string.IsNullOrEmpty(pn.PipeStartCell))
                    PipeStartCell = pn.PipeStartCell;
                PartsGridVisibility = pn.PartsGridVisibility;
                PropertiesGridVisibility = pn.PropertiesGridVisibility;
                // The expanded flags follow visibility: Visible means expanded, any other value
                // means collapsed.
                IsPartsGridExpanded = pn.PartsGridVisibility == Visibility.Visible;
                IsPropertiesGridExpanded = pn.PropertiesGridVisibility == Visibility.Visible;
                // The saved width becomes a fixed pixel GridLength, and its change is raised
                // explicitly.
                PartsGridColumnDefinition = new GridLength(pn.PartsGridWidth);
                RaisePropertyChanged(nameof(PartsGridColumnDefinition));
                ExcelExportFilePath = pn.ExcelFileName;
                SelectedTabIndex = pn.SelectedTabIndex;
                IsExportHeader = pn.IsExportHeader;
                IsFittingOrPipeChecked = pn.IsFittingOrPipeChecked;
                // Grid data is refreshed here only on initial load with the All tab selected.
                if (isInitialLoad && SelectedTabIndex == PressureNetworkWorkSheet.All)
                    UpdateGridData();
                UpdateProgressState(80, "Data Updated", "Please wait", true);
            }
            catch (Exception ex)
            {
                // A failure in any step is reported to the user; settings applied before it are
                // not rolled back.
                ExceptionHandler.Show(ex, "Failed to update the pressure network configuration.", WindowHandle);
            }
            finally
            {
                // This runs on every exit path, including the early return for a null template.
                ExecutionUserControlVm.FinishProgress();
                ExecutionUserControlVm.IsFormEnable = true;
            }
        }

        /// <summary>
        ///     Update Pressure network data rows
        /// </summary>
        /// <param name="pnTemplateRows">Template rows</param>
        private void UpdatePressureNetworkDataRows(List<PipeNetworkRow> pnTemplateRows)
        {
            // A null or empty list returns before anything is cleared, so the existing grid
            // contents stay.
            if (pnTemplateRows == null || pnTemplateRows.Count == 0) return;
            if (WorkbookViewExtensions.HasActiveWorksheet(WorkbookView))
                UpdateCOSA(false);
            // Every row is removed from the part table and committed, so they are not kept as
            // deleted rows; the custom part list is emptied too and rebuilt below and by
            // UpdateCustomCellValues.
            OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Clear();
            OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.AcceptChanges();
            PressureNetworkCustomPartData.Clear();
            // Known parts are picked when their NetworkPartId equals the Id of some template row.
            var tRows = _allParts.Where(x => pnTemplateRows.Select(a => a.Id).Contains(x.NetworkPartId)).ToList();
            // The template row with Id 1000 holds custom parts: each nested row becomes a custom
            // part with network id 99999 and type Both.
            var customPart = pnTemplateRows.FirstOrDefault(x => x.Id == 1000);
            if (customPart != null)
                foreach (var csColumn in customPart.Rows)
                    tRows.Add(new PressureNetworkPart
                    {
                        NetworkPartId = csColumn.id,
                        NetworkInformation = new NetworkInfo {NetworkId = 99999},
                        IsCustomPart = true,
                        Type = NetworkType.Both
                    });
            // Nested worksheet rows of all template rows are gathered; template rows without
            // nested rows are skipped.
            var workSheetRows = new List<WorkSheetRow>();
            pnTemplateRows.ForEach(x =>
            {
                if (x.Rows != null) workSheetRows.AddRange(x.Rows);
            });
            // Row ids are ordered by PartType to give the target part order.
            var rows = workSheetRows.OrderBy(x => x.PartType).Select(x => x.RowId).ToList();
            // IndexOf returns -1 for ids not in the list, so such parts sort first, and the stable
            // OrderBy keeps their relative order. Example: row ids [7,3,9] and parts 3,12,9,7 give
            // 12,7,3,9.
            tRows = tRows.OrderBy(x => rows.IndexOf(x.NetworkPartId)).ToList();
            AddPartsToGrid(tRows, true);
            ImportPipeNetworkData();
        }

        /// <summary>
        ///     Update each column source based on the template column header name
        /// </summary>
        /// <param name="pnt">Pressure network template</param>
        private void UpdateXmlTemplates(PressureNetworkTemplate pnt)
        {
            // When no column names were saved this returns early, so custom cell values, column
            // orders and expander states are not applied either.
            if (pnt.Columns == null || pnt.Columns.Count == 0) return;
            var visibleProps = new List<PropertyItem>();
            for (var i = 0; i < pnt.Columns.Count; i++)
            {
                // Each saved column name is matched to a part attribute by exact, case-sensitive
                // name; names without a match are dropped.
                var attr = _pressureNetworkPartAttributes.FirstOrDefault(t => t.Name.Equals(pnt.Columns[i]));

                if (attr != null)
                    visibleProps.Add(new PropertyItem
                    {
                        Id = attr.Id,
                        Name = attr.Name,
                        DisplayName = attr.DisplayName,
                        Group = new ExpandableGroupName
                            {Name = $@"{(attr.AttributeGroup).EnumToString().Trim()} ({attr.PressureNetworkType}"},
                        Type = attr.PressureNetworkType,
                        DataType = attr.DataType,
                        IsReadOnly = attr.IsReadOnly
                    });
            }

            //Non-flex, Non-custom cell columns
            var allProperties = _properties.Where(x => x.IsFlex == false && x.Id < 9000).ToList();

            // Visible properties are set first; UpdateCustomCellValues may then append custom
            // properties to _allProperties, which must happen before they are ordered below.
            UpdateProperties(visibleProps);
            UpdateCustomCellValues(pnt.CustomCellValues);
            // Each tab's saved column order replaces any stored order for that tab, or is added
            // when the tab has none.
            if (_columnOrder.ContainsKey(PressureNetworkWorkSheet.All))
                _columnOrder[PressureNetworkWorkSheet.All] = pnt.ColumnsOrderInAllTab;
            else
                _columnOrder.Add(PressureNetworkWorkSheet.All, pnt.ColumnsOrderInAllTab);
            if (_columnOrder.ContainsKey(PressureNetworkWorkSheet.PressurePipe))
                _columnOrder[PressureNetworkWorkSheet.PressurePipe] = pnt.ColumnsOrderInPipeTab;
            else
                _columnOrder.Add(PressureNetworkWorkSheet.PressurePipe, pnt.ColumnsOrderInPipeTab);
            if (_columnOrder.ContainsKey(PressureNetworkWorkSheet.PressureFitting))
                _columnOrder[PressureNetworkWorkSheet.PressureFitting] = pnt.ColumnsOrderInFittingTab;
            else
                _columnOrder.Add(PressureNetworkWorkSheet.PressureFitting, pnt.ColumnsOrderInFittingTab);

            if (_columnOrder.ContainsKey(PressureNetworkWorkSheet.PressureAppurtenance))
                _columnOrder[PressureNetworkWorkSheet.PressureAppurtenance] = pnt.ColumnsOrderInAppurtenanceTab;
            else
                _columnOrder.Add(PressureNetworkWorkSheet.PressureAppurtenance, pnt.ColumnsOrderInAppurtenanceTab);

            // The order of the current tab is chosen; any tab index other than the three named
            // ones falls back to the All order.
            var colOrder = pnt.ColumnsOrderInAllTab;
            switch (SelectedTabIndex)
            {
                case PressureNetworkWorkSheet.PressurePipe:
                    colOrder = pnt.ColumnsOrderInPipeTab;
                    break;
                case PressureNetworkWorkSheet.PressureFitting:
                    colOrder = pnt.ColumnsOrderInFittingTab;
                    break;
                case PressureNetworkWorkSheet.PressureAppurtenance:
                    colOrder = pnt.ColumnsOrderInAppurtenanceTab;
                    break;
                default:
                    colOrder = pnt.ColumnsOrderInAllTab;
                    break;
            }

            // Properties whose name is missing from the order get index -1 and sort ahead of
            // listed ones.
            var orderedProperties = _allProperties.OrderBy(x => colOrder.IndexOf(x.Name)).ToList();
            SetColumnsOrder(orderedProperties, ColumnSettings);
            List<PropertyGroupExpanderState> propertyExpanderSettings =
                _allPropertyGroupExpanderSettings;
            SetPropertyGroupExpanderState(propertyExpanderSettings);
        }

        /// <summary>
        ///     Update each column source based on the template custom column header name
        /// </summary>
        /// <param name="cusCellValues">Custom cell values</param>
        private void UpdateCustomCellValues(List<CustomCellValue> cusCellValues)
        {
            // Each value is one cell addressed by RowId and ColumnName. Rows, custom parts,
            // columns and properties are created only on first sight. Example: cells (5,"A") and
            // (5,"B") create row 5 and one custom part 5, then columns A and B.
            foreach (var customCell in cusCellValues)
            {
                // Rows.Find looks rows up by the table's primary key, so the table must have one.
                var dr = OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Find(customCell.RowId);
                if (dr == null)
                {
                    // A missing row is created with its PartID set to the RowId.
                    dr = OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.NewRow();
                    dr["PartID"] = customCell.RowId;
                    OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Add(dr);
                }

                if (!PressureNetworkCustomPartData.Any(x => x.NetworkPartId == customCell.RowId))
                    PressureNetworkCustomPartData.Add(new PressureNetworkPart
                    {
                        NetworkPartId = customCell.RowId,
                        IsCustomPart = true,
                        NetworkInformation = new NetworkInfo {NetworkId = 99999},
                        Type = NetworkType.Both
                    });
                // Adding a column by name alone creates a string-typed column.
                if (!OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns.Contains(customCell.ColumnName))
                    OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns.Add(customCell.ColumnName);
                // A new custom property gets a fresh id and the Custom group so it can be ordered
                // and shown with the others.
                if (!_allProperties.Any(x => x.Name == customCell.ColumnName))
                    _allProperties.Add(new PropertyItem
                    {
                        Id = GetNewIdForCustomProperty(),
                        Name = customCell.ColumnName,
                        DisplayName = customCell.ColumnName,
                        IsCustomProperty = true,
                        Type = NetworkType.Both,
                        Group = new ExpandableGroupName {Name = AttributeGroup.Custom}
                    });
                dr[customCell.ColumnName] = customCell.Value;
            }

            // AcceptChanges commits the added rows and values so the table reports no pending
            // changes.
            OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.AcceptChanges();
        }
    }
}
