/*
 * Rebuilds the worksheet columns and property items for imported, calculated, catchment and
 * connectivity attributes of a pipe network, and deletes selected worksheet columns.
 * RefreshImportedAttributeVisibilityAsync starts a refresh by running
 * PopulateCalculatedAttributes, PopulateCatchmentFieldOfPipeSegments or both. Each of these first
 * removes the existing columns for its attributes and then passes a property-item list to
 * EnableImptAttribute. EnableImptAttribute runs the population steps, the grid state refresh and
 * the column layout while the form is disabled. The methods share ProjectPropertyItems,
 * PropertyItems and PipeAttributes, and new attributes are added only when no project item already
 * has the same display name. Column deletions run between WorkshopWorksheet.GetLock and
 * ReleaseLock, with the release in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using TELBEZO.Authentication.Shared;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.UI.Settings;
using TELBEZO.Util.CommonDialogs;
using SpreadsheetGear;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.MVVM;
using Exception = System.Exception;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        #region Attributes
        /// <summary>
        /// Runs the full refresh for the given items; the three population calls receive the list
        /// by reference, so they can replace it before grid states and columns are rebuilt from it.
        /// A null or empty list skips all work, but the finally block still finishes progress and
        /// re-enables the form. Exceptions are shown to the user through ExceptionHandler and are
        /// not propagated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void EnableImptAttribute(List<PropertyItem> propertyItems)
        {
            try
            {
                if (propertyItems != null && propertyItems.Count > 0)
                {
                    // Progress starts at -1 and moves to 95 only after the columns are set.
                    UpdateProgressState(-1, GetTitle(BaseSettings.Title), GetMessage("Refreshing window states."));
                    IsFormEnable = false;
                    PopulatePipeAttributes(ref propertyItems);
                    PopulateCatchmentField(ref propertyItems);
                    PopulateConnectivityField(ref propertyItems);
                    RefreshGridPropertyStatesAsync(propertyItems);
                    SetColumns(propertyItems, GetWorkshopTable());
                    UpdateProgressState(95, GetTitle(BaseSettings.Title), GetMessage("Refreshing window states."));
                    ShowHidePartialRange();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, MessageString.ErrorRefreshingImportedAttributeStates, WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }

        /// <summary>
        /// Returns property items for part attributes the project does not know yet. It returns an
        /// empty list without touching the worksheet when no project item is imported or when the
        /// pipes argument has no Part; the attributes themselves are read from the Part entries of
        /// the Pipes member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<PropertyItem> PopulatePipeAttributes(List<PipeNetworkPart> pipes)
        {
            var retVal = new List<PropertyItem>();
            var imptAttributes = ProjectPropertyItems.Where(p => p.IsImported).ToList();

            if (imptAttributes.Count <= 0)
            {
                return retVal;
            }

            var isPartExist = pipes.Any(pipe => pipe is Part);

            if (!isPartExist)
            {
                return retVal;
            }

            try
            {
                // Columns of every imported attribute are removed first, and the lock is released
                // in finally even if a deletion throws.
                WorkshopWorksheet.GetLock();
                //delete from current range
                foreach (var attrib in imptAttributes)
                {

                    DeleteColumn(attrib.DisplayName, false, false);

                }
            }
            finally
            {
                WorkshopWorksheet.ReleaseLock();
            }

            //Hide field_number attribute
            var isNumAttrib = PropertyItems.FirstOrDefault(attr => attr.Name.Equals(PipePlannerValues.FieldNumName));
            // field_number stays hidden when attributes are found and becomes visible again only
            // on the empty-result path.
            if (isNumAttrib != null)
            {
                isNumAttrib.IsVisible = false;
            }

            // Passes the highest AttributeId currently in PipeAttributes together with the
            // PipeAttributes list itself.
            var attribs = PartAttribute.GetPartAttributes(Pipes.Where(p => p is Part).ToList(), CanEditAttributesWithUneditableAttributes, PipeAttributes.Max(attribute => attribute.AttributeId), PipeAttributes);

            if (attribs == null || attribs.Count() <= 0)
            {
                if (isNumAttrib != null)
                {
                    isNumAttrib.IsVisible = true;
                }

                return retVal;
            }

            foreach (var attribute in attribs)
            {
                // Matching is by DisplayName only, so an attribute whose display name is already
                // present is neither added again nor updated.
                if (!PipeAttributes.Any(a => a.DisplayName.Equals(attribute.DisplayName)))
                {
                    PipeAttributes.Add(attribute);
                }

                //to check if attribute exists in project record.
                //if not, a property item is added for it.
                if (!ProjectPropertyItems.Any(e => e.DisplayName.Equals(attribute.DisplayName)))
                {
                    // New items go into the Calculated_Fields group and are read-only; names
                    // already in ProjectPropertyItems are not returned, so the caller receives
                    // only additions.
                    var prop = new PropertyItem
                    {
                        Name = attribute.Name,
                        DisplayName = attribute.DisplayName,
                        Id = attribute.Id,
                        Type = attribute.NetworkType,
                        IsDynamicAttribute = true,
                        Group = new ExpandableGroupName
                        {
                            Name = AttributeGroup.Calculated_Fields.GetDescription()
                        },
                        DataType = attribute.DataType,
                        IsReadOnly = true
                    };

                    retVal.Add(prop);
                }

            }

            return retVal;
        }

        /// <summary>
        /// Removes the columns of imported attributes, then refreshes through EnableImptAttribute
        /// with a one-element list holding the field_number item. That element may be null, but the
        /// list count is still one, so EnableImptAttribute does not take its empty-list exit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PopulateCalculatedAttributes()
        {
            var imptAttributes = ProjectPropertyItems.Where(p => p.IsImported).ToList();
            if (imptAttributes.Count <= 0)
            {
                return;
            }

            try
            {
                WorkshopWorksheet.GetLock();
                //delete from current range
                foreach (var attrib in imptAttributes)
                {

                    DeleteColumn(attrib.DisplayName, false, false);

                }
            }
            finally
            {
                WorkshopWorksheet.ReleaseLock();
            }

            //get the field_number, may be null if doesnt exist
            var propItem = new List<PropertyItem>
            {
                PropertyItems.FirstOrDefault(attr => attr.Name.Equals(PipePlannerValues.FieldNumName))
            };

            EnableImptAttribute(propItem);
        }

        /// <summary>
        /// Ready is false while the requested refreshes run and true afterwards, whether or not
        /// they succeed. When both flags are set, pipe segments are refreshed before catchments.
        /// Exceptions reaching this level are written to the add-in's file logger and are not
        /// shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RefreshImportedAttributeVisibilityAsync(bool bPipeSeg, bool bCatchment)
        {
            Ready = false;

            try
            {
                if (bPipeSeg)
                {
                    PopulateCalculatedAttributes();
                }

                if (bCatchment)
                {
                    PopulateCatchmentFieldOfPipeSegments();
                }

                // Runs after the selected refreshes, and also when both flags are false.
                BorderPartialVisibility(false);
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.AddIn).FileLogger.LogError(String.Format("ImportAttributeVisibility Exception: {0}", ex.Message));
            }
            finally
            {
                Ready = true;
            }
        }

        /// <summary>
        /// Refreshes the double-typed catchment fields of the project. Their columns are deleted,
        /// then EnableImptAttribute runs while the worksheet lock is still held; the lock is
        /// released only after it returns or throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PopulateCatchmentFieldOfPipeSegments()
        {
            var pis = ProjectPropertyItems.Where(p => p.IsCatchmentField).ToList();

            if (pis.Count <= 0)
            {
                return;
            }

            var propertyItems = new List<PropertyItem>();

            try
            {
                WorkshopWorksheet.GetLock();
                //delete from current range
                foreach (var catchmentField in pis)
                {
                    // Catchment fields of any other data type are skipped: their columns stay and
                    // they are not refreshed.
                    if (catchmentField.DataType == AttributeDataType.DoubleAttribute)
                    {
                        DeleteColumn(catchmentField.DisplayName, false, true);
                        // Removes every _Max or _Min occurrence from the shared item's Name in
                        // place, so the project item keeps the shortened name; for example,
                        // Depth_Max becomes Depth.
                        catchmentField.Name = Regex.Replace(catchmentField.Name, "(_Max)|(_Min)", string.Empty).TrimEnd();

                        //must do this extra to make sure we dont have extra 
                        if (!propertyItems.Any(p => p.DisplayName.Equals(catchmentField.DisplayName)))
                        {
                            // Deduplication is by DisplayName within this call, so two fields
                            // sharing a display name give one refresh entry.
                            propertyItems.Add(catchmentField);
                        }
                    }
                }

                EnableImptAttribute(propertyItems);

            }
            finally
            {
                WorkshopWorksheet.ReleaseLock();
            }
        }

        /// <summary>
        /// Refreshes grid states and columns for the given items without population steps or
        /// progress reporting; SetColumns receives a copy made by ToList.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PopulateCatchmentField(List<PropertyItem> propertyItems)
        {
            RefreshGridPropertyStatesAsync(propertyItems);
            SetColumns(propertyItems.ToList(), GetWorkshopTable());
            ShowHidePartialRange();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<PropertyItem> PopulateCatchmentField(List<PipeNetworkPart> pipes)
        {
            return (new List<PropertyItem>());
        }

        /// <summary>
        /// Builds property items for imported pipe-in and pipe-out connectivity attributes of
        /// drainage pipes. Imported items are reduced to one per Name and Group pair, keeping the
        /// first. The PipeAttributes entry with the same Name serves as the template, and its
        /// IsReadOnly flag and value delegates are copied to each new attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<PropertyItem> PopulateConnectivityField(List<PipeNetworkPart> pipes)
        {
            var retVal = new List<PropertyItem>();
            var imptOutAttributes = ProjectPropertyItems.Where(p => p.IsImportedPipeOuts).ToList();

            if (imptOutAttributes.Count() <= 0)
            {
                return retVal;
            }

            var distinctItems = imptOutAttributes.GroupBy(p => new { p.Name, p.Group }).Select(g => g.First()).ToList();

            foreach (var propertyData in distinctItems)
            {
                var connectivityFld = PipeAttributes.Where(attr => attr.Name.Equals(propertyData.Name)).FirstOrDefault();

                // The side is chosen from the group's text: Pipe_Out if it contains that
                // description, otherwise Pipe_In, so any other group counts as incoming.
                var group = propertyData.Group.ToString().Contains(AttributeGroup.Pipe_Out.GetDescription()) ? AttributeGroup.Pipe_Out : AttributeGroup.Pipe_In;

                // Only parts whose PipeType is Drainage are passed, and the connection type is
                // derived from the item's Name through the base-name and connection-name
                // conversions.
                var connectivityAttributes = PartAttribute.GetPartConnectionAttribute(pipes.Where(p => p.PipeType == MetricSystemType.Drainage).ToList(), PipeAttributes.Max(attribute => attribute.AttributeId), propertyData.Name.GetBaseAttributeName().ToConnectionName().ToConnectionType(), group, connectivityFld);

                // The lookup runs even without a template entry, but its results are used only
                // when the template exists and at least one attribute came back.
                if (connectivityFld != null && connectivityAttributes != null && connectivityAttributes.Count() > 0)
                {
                    foreach (var partAttribute in connectivityAttributes)
                    {
                        if (ProjectPropertyItems.Where(e => e.DisplayName.Equals(partAttribute.DisplayName)).Count() == 0)
                        {
                            var propItem = new PropertyItem
                            {
                                Name = partAttribute.Name,
                                DisplayName = partAttribute.DisplayName,
                                Id = partAttribute.Id,
                                Type = partAttribute.NetworkType,
                                DataType = partAttribute.DataType,
                                IsDynamicAttribute = true,
                                Group = propertyData.Group,
                                IsReadOnly = connectivityFld.IsReadOnly
                            };

                            // The new attribute reads and writes its value through the template's
                            // pipe in/out delegates.
                            partAttribute.SetValuePipeInOut = connectivityFld.SetValuePipeInOut;
                            partAttribute.GetValuePipeInOut = connectivityFld.GetValuePipeInOut;

                            PipeAttributes.Add(partAttribute);
                            retVal.Add(propItem);
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Deletes the columns of the given range, or of the current selection when range is null.
        /// Columns with header text in row 0 are removed by name through DeleteColumn after the
        /// scan, using bShouldAccept; columns with an empty header are deleted during the scan. The
        /// form stays disabled and the worksheet locked until the finally block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void DeleteRange(IRange range = null, bool bShouldAccept = false)
        {
            IsFormEnable = false;

            try
            {
                WorkshopWorksheet.GetLock();
                // Ends any cell edit in progress before the selection and header values are read.
                WorkshopWorksheet.EndEdit();

                if (range == null)
                {
                    range = WorkshopWorksheet.RangeSelection;
                }

                if (range != null)
                {
                    // Column 0 and any column at or past the table's used column count are
                    // skipped, so only data columns inside the table are touched.
                    var tableColumnCount = GetWorkshopTable().UsedRange.ColumnCount;
                    var requestDeleteColumnCount = range.ColumnCount;
                    var counter = 1;

                    if (range != null)
                    {
                        var selectedAttributesName = new List<string>();

                        for (var i = 0; i < range.ColumnCount; i++)
                        {
                            if (range.Columns[0, i].EntireColumn.Column != 0
                                && range.Columns[0, i].EntireColumn.Column < tableColumnCount)
                            {
                                var cellData = range.Columns[0, i].EntireColumn.Cells[0, 0].Value;
                                if (cellData != null && !String.IsNullOrEmpty(cellData.ToString()))
                                {
                                    selectedAttributesName.Add(cellData.ToString());
                                }
                                else
                                {
                                    range.Columns[0, i].EntireColumn.Delete();
                                }

                                // Integer division over all requested columns: with 3 eligible
                                // columns it reports 33, 66 and 100. The counter advances only for
                                // eligible columns, so skipped columns keep progress below 100.
                                UpdateProgressState((counter++) * 100 / requestDeleteColumnCount,
                                    GetTitle(BaseSettings.Title),
                                    GetMessage("Refreshing window states."));
                            }
                        }

                        foreach (var value in selectedAttributesName)
                        {
                            DeleteColumn(value, bShouldAccept, false);
                        }

                        // Called once after all named columns are deleted, whatever bShouldAccept
                        // is.
                        _originalTable.AcceptChanges();
                    }

                    // The partial range is refreshed here only when bShouldAccept is false.
                    if (!bShouldAccept)
                    {
                        ShowHidePartialRange();
                    }

                }

            }
            finally
            {
                WorkshopWorksheet.ReleaseLock();
                FinishProgress();
                IsFormEnable = true;
            }
        }
        #endregion
    }
}
