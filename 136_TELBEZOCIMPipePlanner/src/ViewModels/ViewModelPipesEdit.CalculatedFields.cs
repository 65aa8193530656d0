/*
 * Builds extra read-only "calculated" property columns for the pipe edit grid and keeps the
 * spreadsheet's column read-only state in step with sensor-point, catchment and pipe-in/out
 * properties. New PartAttribute objects are appended to DynmcPropaData, and matching PropertyItem
 * objects are returned for the caller to add. Any name already in PropertyDataSource is skipped,
 * so repeated calls return only new fields. Each worksheet change runs between
 * WorkbookView.GetLock and a ReleaseLock in a finally block. AddNewColumn drops empty-header
 * columns from a range and refreshes the grid unless told to return the range.
 */
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    partial class ViewModelPipesEdit
    {
        /// <summary>
        /// This function returns list of calculated fields.
        /// </summary>
        /// <param name="selectedPartList">Selected parts list.</param>
        /// <returns>Calculated fields.</returns>
        public List<PropertyItem> GetCalculatedFields(List<PipeNetworkPart> selectedPartList)
        {
            List<PropertyItem> calculatedFields = new List<PropertyItem>();
            // Names are upper-cased with the current culture before matching. If no name contains
            // the sensor-point token, nothing else runs and an empty list is returned.
            List<PropertyItem> sensorpointData = PropertyDataSource.Where(item => item.Name.ToUpper().Contains(AttributeHelper.SENSOR_POINT_TOKEN)).ToList();
            if (sensorpointData.Count > 0)
            {
                // The gate checks selectedPartList for a pipe, but the attributes below are built
                // from the pipes in SelectedNetworkParts.
                if (selectedPartList.Any(part => part.PartType == (int)NetworkTypeEnum.PartType.Pipe))
                {
                    try
                    {
                        // The lock covers only the read-only updates; the finally block releases
                        // it even if one of them throws.
                        WorkbookView.GetLock();
                        foreach (var item in sensorpointData)
                        {
                            SetReadOnlyForUnAssociatedColumns(item.DisplayName, false);
                        }
                    }
                    finally
                    {
                        WorkbookView.ReleaseLock();
                    }
                    // The default-category property is hidden while calculated attributes exist.
                    // The else branch makes it visible again when none come back.
                    PropertyItem defaultProperty = ConstantPropertyDataSource.FirstOrDefault(data => data.CategoryName.Contains(PartAttribute.DEFAULT_CATEGORY_NAME));
                    if (defaultProperty != null) defaultProperty.IsVisible = false;
                    List<PartAttribute> dynamicAttribs = PartAttribute.GetCalculatedAttributes(SelectedNetworkParts.Where(part => part.PartType == (int)NetworkTypeEnum.PartType.Pipe).ToList(), GetAttributeContext(), DynmcPropaData.Max(item => item.AttributeProtectionMode), DynmcPropaData);
                    if (dynamicAttribs != null && dynamicAttribs.Count() > 0)
                    {
                        foreach (var dynamicAttrib in dynamicAttribs)
                        {
                            // Adding only when no equal entry exists keeps DynmcPropaData free of
                            // duplicates across repeated calls.
                            if (!DynmcPropaData.Any(item => item == dynamicAttrib)) { DynmcPropaData.Add(dynamicAttrib); }

                            if (!PropertyDataSource.Any(prop => prop.Name == dynamicAttrib.Name))
                            {
                                // Each new field goes in the "Calculated Fields" group, with
                                // underscores turned into blanks, and cannot be edited.
                                var crucialField = new PropertyItem
                                {
                                    Name = dynamicAttrib.Name,
                                    DisplayName = dynamicAttrib.DisplayName,
                                    Id = dynamicAttrib.Id,
                                    Type = dynamicAttrib.NetworkType,
                                    IsDynamicAttribute = true,
                                    Group = new ExpandableGroupName { Name = AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank() },
                                    DataType = dynamicAttrib.DataType,
                                    IsReadOnly = true
                                };
                                calculatedFields.Add(crucialField);
                            }
                        }
                    }
                    else
                    {
                        if (defaultProperty != null) defaultProperty.IsVisible = true;
                    }
                }
            }
            return calculatedFields;
        }
        /// <summary>
        /// This function will perform row level check for sensors.
        /// </summary>
        public void DoCalucatedFieldRowLevelCheck()
        {
            // Uses the same sensor-point match as GetCalculatedFields but needs no pipe in the
            // selection.
            List<PropertyItem> sensorpointData = PropertyDataSource.Where(item => item.Name.ToUpper().Contains(AttributeHelper.SENSOR_POINT_TOKEN)).ToList();
            if (sensorpointData.Count > 0)
            {
                try
                {
                    WorkbookView.GetLock();
                    foreach (var item in sensorpointData)
                    {
                        SetReadOnlyForUnAssociatedColumns(item.DisplayName, false);
                    }
                }
                finally
                {
                    WorkbookView.ReleaseLock();
                }
                // The list always has one entry, which is null when no constant property's
                // category contains the default category name.
                List<PropertyItem> defaultpropertyList = new List<PropertyItem> { ConstantPropertyDataSource.FirstOrDefault(data => data.CategoryName.Contains(PartAttribute.DEFAULT_CATEGORY_NAME)) };
                SetReadOnlyDynamicAttributes(defaultpropertyList);
            }
        }
        /// <summary>
        /// Handles the OkHandler event of the UcOK control.
        /// </summary>
        /// <param name="isDynamicAttributeAdded">Is dynamic attribute added true ,else false.</param>
        /// <param name="isDynamicAttributeRemoved">Is Dynamic attribute removed true ,else false.</param>
        public void UcOKHandler(bool isDynamicAttributeAdded, bool isDynamicAttributeRemoved)
        {
            // Ready stays false during the checks and is set back to true in finally, even after a
            // logged failure.
            Ready = false;

            try
            {
                // When both flags are set, the sensor check runs before the removal handling. If
                // either one throws, SetGridVisiblity is skipped and the error is only logged.
                if (isDynamicAttributeAdded)
                {
                    DoCalucatedFieldRowLevelCheck();
                }
                if (isDynamicAttributeRemoved)
                {
                    HandleSensorPointCheckOnDeleteRemove();
                }
                SetGridVisiblity(false);
            }
            catch (Exception ex)
            {
                (Commands.AddInManager as AddIn).FileLogger.LogError(string.Format(EDIT_PART_ERROR_LOG, ex.Message));
            }
            finally
            {
                Ready = true;
            }
        }
        /// <summary>
        /// This function will perform work on Delete or remove.
        /// </summary>
        private void HandleSensorPointCheckOnDeleteRemove()
        {
            // Only the property name is upper-cased; the catchment prefix is upper-cased
            // invariantly.
            List<PropertyItem> dynamicCatchmentData = PropertyDataSource.Where(item => item.Name.ToUpper().Contains(PartAttribute.CATCHMENT_PREFIX.ToUpperInvariant())).ToList();
            if (dynamicCatchmentData.Count > 0)
            {
                List<PropertyItem> deletedDynamicData = new List<PropertyItem>();
                try
                {
                    WorkbookView.GetLock();
                    foreach (var catchmentField in dynamicCatchmentData)
                    {
                        // Only double-valued catchment fields are made read-only and collected.
                        if (catchmentField.DataType == AttributeDataType.DoubleAttribute)
                        {
                            SetReadOnlyForUnAssociatedColumns(catchmentField.DisplayName, false, true);
                            // Changes the PropertyItem's own Name: every digit and hyphen is
                            // removed, then trailing spaces are trimmed. For example, "Flow 3"
                            // becomes "Flow " and then "Flow".
                            catchmentField.Name = Regex.Replace(catchmentField.Name, @"[\d-]", string.Empty).TrimEnd();
                            // Numbered variants that shrink to the same name are collected once,
                            // keeping the first.
                            if (!deletedDynamicData.Any(item => item.Name == catchmentField.Name))
                            {
                                deletedDynamicData.Add(catchmentField);
                            }
                        }
                    }
                    // Runs while the workbook lock is still held.
                    SetReadOnlyDynamicAttributes(deletedDynamicData);
                }
                finally
                {
                    WorkbookView.ReleaseLock();
                }
            }
        }
        /// <summary>
        /// deletes fields.
        /// </summary>
        /// <param name="fieldListToDelete">Fields to delete.</param>
        private void DeleteFields(List<PropertyItem> fieldListToDelete)
        {
            // Property data is handled first, then the worksheet columns are removed, then the
            // grid is refreshed. The callee gets a copy of the list, so it cannot change the
            // caller's list.
            HandlePropertyData(fieldListToDelete);
            RemoveDynamicAttribute(fieldListToDelete.ToList(), ActiveWorksheet);
            RefreshGrid(null);
        }
        /// <summary>
        /// This function returns pipeInOut calculated fields.
        /// </summary>
        /// <param name="selectedPartList">Selected parts list.</param>
        /// <returns>Pipe in/out fields.</returns>
        public List<PropertyItem> GetPipeInOutCalculatedFields(List<PipeNetworkPart> selectedPartList)
        {
            List<PropertyItem> pipeInOutCalculatedFields = new List<PropertyItem>();
            List<PropertyItem> matchedStructureData = PropertyDataSource.Where(item => item.Name.ToUpper().Contains(AttributeHelper.PipeInOut_TOKEN)).ToList();
            if (matchedStructureData.Count() > 0)
            {
                // Items sharing both Name and Group are handled once, using the first of each
                // group.
                foreach (var propertyData in matchedStructureData.GroupBy(item => new { item.Name, item.Group }).Select(group => group.First()).ToList())
                {
                    // If no dynamic attribute has this name, the attributes are still fetched
                    // below, but the null check stops them from being added.
                    PartAttribute matchedAttribute = DynmcPropaData.Where(attribute => attribute.Name == propertyData.Name).FirstOrDefault();
                    // The base name has the pipe-in/out words and digits stripped. The side is
                    // Pipe_Out when the group text contains the blank-separated Pipe_Out name, and
                    // Pipe_In otherwise.
                    List<PartAttribute> extractDynamic = PartAttribute.GetPipeInOutAttributes(selectedPartList.Where(part => part.PartType == (int)NetworkTypeEnum.PartType.Pipe).ToList(), GetAttributeContext(), DynmcPropaData.Max(item => item.AttributeProtectionMode),
                        propertyData.Name.RemovePipeInWord().RemovePipeOutWord().RemoveDigits(),
                        propertyData.Group.ToString().Contains(AttributeGroup.Pipe_Out.ReplaceUnderScoreToBlank()) ? AttributeGroup.Pipe_Out : AttributeGroup.Pipe_In,
                        matchedAttribute);
                    if (matchedAttribute != null && extractDynamic != null && extractDynamic.Count() > 0)
                    {
                        foreach (var partAttribute in extractDynamic)
                        {
                            // Skips names already in the grid, so fields created earlier are not
                            // added twice.
                            if (PropertyDataSource.Where(prop => prop.Name == partAttribute.Name).Count() == 0)
                            {
                                PropertyItem propData = new PropertyItem
                                {
                                    Name = partAttribute.Name,
                                    DisplayName = partAttribute.DisplayName,
                                    Id = partAttribute.Id,
                                    Type = partAttribute.NetworkType,
                                    DataType = partAttribute.DataType,
                                    IsDynamicAttribute = true,
                                    Group = propertyData.Group,
                                    IsReadOnly = matchedAttribute.IsReadOnly
                                };
                                // The new attribute takes the matched attribute's value accessors,
                                // so it reads and writes values the same way. Adding it to
                                // DynmcPropaData lets later lookups find it.
                                partAttribute.SetValuePipeInOut = matchedAttribute.SetValuePipeInOut;
                                partAttribute.GetValuePipeInOut = matchedAttribute.GetValuePipeInOut;
                                DynmcPropaData.Add(partAttribute);
                                pipeInOutCalculatedFields.Add(propData);
                            }
                        }
                    }
                }
            }

            return pipeInOutCalculatedFields;
        }
        /// <summary>
        /// This function returns in/out pipe fields.
        /// </summary>
        /// <param name="selectedPartList">Selected parts list.</param>
        /// <returns>In/out pipe fields.</returns>
        public List<PropertyItem> GetInOutPipes(List<PipeNetworkPart> selectedPartList)
        {
            // Returns an empty list whatever parts are passed.
            return new List<PropertyItem>();
        }
        /// <summary>
        /// This function used to add new column and will update the grid.
        /// </summary>
        /// <param name="range">Spreadsheet range.</param>
        /// <param name="returnRange">Is range returned.</param>
        public void AddNewColumn(SpreadsheetGear.IRange range = null, bool returnRange = false)
        {
            // The form stays disabled until the finally block, which also releases the lock and
            // closes the progress display.
            IsFormEnable = false;
            try
            {
                WorkbookView.GetLock();
                // Commits any pending cell edit, so header values read below are current.
                WorkbookView.EndEdit();
                if (range == null)
                {
                    range = WorkbookView.RangeSelection;
                }
                if (range != null)
                {
                    // Columns at index 0, or at or beyond the used range's column count, are
                    // skipped and do not advance progress.
                    int colCount = ActiveWorksheet.UsedRange.ColumnCount;
                    int totalCount = range.ColumnCount;
                    int percent = 1;
                    if (range != null)
                    {
                        List<string> columnList = new List<string>();
                        for (int k = range.ColumnCount - 1; k >= 0; k--)
                        {
                            if (range.Columns[0, k].EntireColumn.Column != 0 && range.Columns[0, k].EntireColumn.Column < colCount)
                            {
                                // The column's name is read from its header cell in row 0.
                                object val = range.Columns[0, k].EntireColumn.Cells[0, 0].Value;
                                if (val != null && !string.IsNullOrEmpty(val.ToString()))
                                {
                                    // Inserting at the front keeps names in left-to-right order
                                    // even though the loop runs backward.
                                    columnList.Insert(0, val.ToString());
                                }
                                else
                                {
                                    // Deleting shifts only the columns that follow, which k has
                                    // already passed while moving backward over the range.
                                    range.Columns[0, k].EntireColumn.Delete();
                                }
                                // Integer percentage of selected columns processed. With 4
                                // selected and all processed, it reports 25, 50, 75, 100; skipped
                                // columns keep it below 100.
                                UpdateProgressState(percent++ * 100 / totalCount, ADD_COLUMN_PROGRESS_TITLE, ADD_COLUMN_PROGRESS_MESSAGE, true, false);
                            }
                        }
                        foreach (var col in columnList)
                        {
                            // returnRange is passed through for each named column.
                            SetReadOnlyForUnAssociatedColumns(col, returnRange);
                        }
                        // Commits pending row changes in the parts table after column deletions.
                        _partsTable.AcceptChanges();
                    }

                    // When the caller asks for the range back, the grid refresh is left to the
                    // caller.
                    if (!returnRange)
                    {
                        RefreshGrid(null);
                    }
                }
            }
            finally
            {
                WorkbookView.ReleaseLock();
                FinishProgress();

                IsFormEnable = true;
            }
        }
    }
}
