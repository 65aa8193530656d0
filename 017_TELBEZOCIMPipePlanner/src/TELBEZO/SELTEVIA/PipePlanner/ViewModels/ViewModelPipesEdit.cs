/*
 * Builds and removes dynamic property columns in a spreadsheet view of pipe network parts.
 * Catchment and pipe-in/pipe-out columns already in PropertiesAddedToWorkbook are reduced to one
 * entry per base name and group. Each entry's template attribute is looked up in PartAttributes,
 * and per-structure attributes are generated from it that reuse the template's value delegates.
 * Workbook changes happen between WbViewParts.GetLock and a ReleaseLock in a finally block.
 * Deletion reads each selected column's header, then removes the named properties and commits
 * _dtMiddleGrid.
 */
using System.Collections.Generic;
using System.Data;
using System;
using System.Linq;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.SELTEVIA.PipePlanner.Classes;
using TELBEZO.SELTEVIA.PipePlanner.Enums;
using TELBEZO.SELTEVIA.PipePlanner.Properties;
using TELBEZO.SELTEVIA.PipePlanner.Services;
using TELBEZO.Util.CommonDialogs.Service.Interfaces;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using TELBEZO.Util.CommonDialogs.Classes;
using TELBEZO.Util.CommonDialogs.ViewModel;
using Autodesk.AutoCAD.ApplicationServices;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using SpreadsheetGear.Drawing;
using System.Xml.Linq;
using System.Windows.Interop;
using SysWin = System.Windows.Window;
using System.Linq.Expressions;
using TELBEZO.SELTEVIA.PipePlanner.Classes.NewtonJson;
using TELBEZO.SELTEVIA.PipePlanner.Constants;
using System.Windows;
using TELBEZO.Util.CommonDialogs.Interfaces;
using TELBEZO.SELTEVIA.PipePlanner.Commands;
using TELBEZO.Util.CommonDialogs.View;
using Autodesk.AutoCAD.BoundaryRepresentation;
using TELBEZO.Products.Data.RefData;
using Autodesk.AutoCAD.Colors;
using System.Windows.Threading;
using System.Text.RegularExpressions;


namespace TELBEZO.SELTEVIA.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Collapses numbered catchment columns of double type to one column per base name, then
        /// re-adds them. Example: "Area 1" and "Area 2" are both removed from the view, both become
        /// "Area", and only the first is re-added.
        /// </summary>
        private void RefreshCatchmentPropertiesFields()
        {
            var catchmentFields = PropertiesAddedToWorkbook
                                    .Where(p => p.Group.ToString().Contains(AttributeGroup.Catchment.ToString()))
                                    .ToList();

            if (catchmentFields.Count > 0)
            {
                var catchementGroupFields = new List<PropertyItem>();
                try
                {
                    // The lock covers both the removals and the re-add, and the finally block
                    // releases it even if one of them throws.
                    WbViewParts.GetLock();
                    foreach (PropertyItem catchmentField in catchmentFields)
                    {
                        if (catchmentField.DataType == AttributeDataType.DoubleAttribute)
                        {
                            // Removal uses DisplayName before Name is rewritten, so the column is
                            // found under its current label.
                            RemovePropertyItemFromWorkbookView(catchmentField.DisplayName, false, true);
                            // Strips every digit and hyphen anywhere in the name, not only a
                            // suffix, and then trims trailing spaces. Example: "Area 1-2" becomes
                            // "Area". The PropertyItem's Name is changed in place.
                            catchmentField.Name = Regex.Replace(catchmentField.Name, @"[\d-]", string.Empty).TrimEnd();
                            // Only the first field with each stripped name is kept; later
                            // duplicates stay removed from the view.
                            if (!catchementGroupFields.Any(c => c.Name.Equals(catchmentField.Name)))
                            {
                                catchementGroupFields.Add(catchmentField);
                            }
                        }
                    }

                    // Runs even when no double-typed field was found, in which case it gets an
                    // empty list.
                    AddPropertiesToWorkBook(catchementGroupFields);
                }
                finally
                {
                    WbViewParts.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Records the items in the temporary list, appends them to WorkSheetAll as a copied list,
        /// then refreshes the grid with no argument, in that order.
        /// </summary>
        private void RefreshSheetAndProperties(List<PropertyItem> propertyItems)
        {
            AddItemToTempPropertyList(propertyItems);
            AppendPropertyItemToSheet(propertyItems.ToList(), WorkSheetAll);
            UpdatePropertyGridData(null);
        }

        /// <summary>
        /// Returns new PropertyItems for per-structure pipe-in/pipe-out attributes that are not yet
        /// in the workbook; it also appends the matching attributes to PartAttributes.
        /// </summary>
        private List<PropertyItem> AddPipeInOutPropertiesToWorkBook(List<PipeNetworkPart> pipeNetworkParts)
        {
            var propertyItems = new List<PropertyItem>();
            // The enum group names are passed through ReplaceUnderScoreToBlank before the
            // substring test on each item's group text.
            var pipineOutgroups = PropertiesAddedToWorkbook.Where(x => x.Group.ToString().Contains(Classes.Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Pipe_In))
                                                                    || x.Group.ToString().Contains(Classes.Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Pipe_Out))).ToList();

            if (pipineOutgroups.Count() > 0)
            {
                // Grouping by the name without pipe-in/out words and digits, plus the group, keeps
                // only the first property of each base name and group.
                foreach (var propertyData in pipineOutgroups.GroupBy(x =>
                new { Name = x.Name.RemovePipeInWord().RemovePipeOutWord().Trim().RemoveDigits(), x.Group })
                      .Select(z => z.FirstOrDefault()).ToList())
                {
                    // Finds the template attribute with the same base name whose group matches
                    // after the structure and pipe words are removed; it is null when none
                    // matches.
                    var pipeFlowAttribute = PartAttributes.Where(x => x.Name == propertyData.Name.RemovePipeInWord().RemovePipeOutWord().RemoveDigits().Trim()
                    && x.AttributeGroup.ReplaceUnderScoreToBlank() == propertyData.Group.ToString().RemoveStructureWord().RemovePipeWord()).FirstOrDefault();


                    // Passes only structure parts and the highest Id currently in PartAttributes.
                    // The direction is Pipe_Out when the group text contains its blank form,
                    // otherwise Pipe_In.
                    var partAttributes = PartAttribute.GetPipeInOutAttributes(pipeNetworkParts.Where(x => x.Type == NetworkType.Structure).ToList(), PartAttributes.Max(x => x.Id), propertyData.Name.RemovePipeInWord().RemovePipeOutWord().RemoveDigits(), propertyData.Group.ToString().Contains(AttributeGroup.Pipe_Out.ReplaceUnderScoreToBlank()) ? AttributeGroup.Pipe_Out : AttributeGroup.Pipe_In, pipeFlowAttribute);

                    // Results are discarded when there is no template, even though the generator
                    // was still called.
                    if (pipeFlowAttribute != null && partAttributes != null && partAttributes.Count() > 0)
                    {
                        foreach (var partAttribute in partAttributes)
                        {
                            // Skips attributes whose name already exists in a workbook property
                            // whose group contains the attribute's group.
                            if(PropertiesAddedToWorkbook.Where(x => x.Name == partAttribute.Name &&
                              x.Group.ToString().Contains(partAttribute.AttributeGroup.ReplaceUnderScoreToBlank()))
                              .Count() == 0)
                            {

                                var propertyItem = new PropertyItem
                                {
                                    Name = partAttribute.Name,
                                    DisplayName = partAttribute.DisplayName,
                                    Id = partAttribute.Id,
                                    Type = partAttribute.NetworkType,
                                    DataType = partAttribute.DataType,
                                    IsDynamicAttribute = true,
                                    Group = propertyData.Group,
                                    IsReadOnly = pipeFlowAttribute.IsReadOnly
                                };
                                // The generated attribute shares the template's getter and setter,
                                // so its values are read and written through the same logic.
                                partAttribute.SetValuePipeInOut = pipeFlowAttribute.SetValuePipeInOut;
                                partAttribute.GetValuePipeInOut = pipeFlowAttribute.GetValuePipeInOut;
                                // PartAttributes grows inside the loop, so the Max(Id) on later
                                // iterations includes these additions.
                                PartAttributes.Add(partAttribute);
                                propertyItems.Add(propertyItem);
                            }
                        }
                    }
                }
            }

            return propertyItems;

        }
        /// <summary>
        /// Works like the pipe-in/out version for catchment groups. It passes DwgDocument and the
        /// user's catchment settings to the generator and copies the catchment value delegates.
        /// </summary>
        private List<PropertyItem> AddCatchmentPropertiesToWorkBook(List<PipeNetworkPart> pipeNetworkParts)
        {
            var propertyItems = new List<PropertyItem>();
            var catchmentGroups = PropertiesAddedToWorkbook.Where(x => x.Group.ToString().Contains(AttributeGroup.Catchment.ToString())).ToList();

            if (catchmentGroups.Count() > 0)
            {
                foreach (var propertyData in catchmentGroups.GroupBy(x => new { Name = x.Name.RemoveCatchmentWord().RemoveDigits(), x.Group })
                    .Select(z => z.FirstOrDefault()).ToList())
                {
                    // Unlike the pipe case, the attribute group is compared by plain ToString
                    // without underscore replacement, and it must match exactly.
                    var catchmentAttribute = PartAttributes.Where(x => x.Name == propertyData.Name.RemoveCatchmentWord().RemoveDigits().Trim()
                     && x.AttributeGroup.ToString() == propertyData.Group.ToString().RemoveStructureWord().RemovePipeWord()).FirstOrDefault();

                    var partAttributes = PartAttribute.GetCatchmentAttributes(pipeNetworkParts.Where(x => x.Type == NetworkType.Structure).ToList(), DwgDocument, PartAttributes.Max(x => x.Id), catchmentAttribute, UserSettings.Default.CatchmentPropSettings);

                    
                    if (catchmentAttribute != null && partAttributes != null && partAttributes.Count() > 0)
                    {
                        foreach (var partAttribute in partAttributes)
                        {
                            if (PropertiesAddedToWorkbook.Where(x => x.Name == partAttribute.Name && x.Group.ToString().Contains(partAttribute.AttributeGroup.ReplaceUnderScoreToBlank()))
                                  .Count() == 0 )
                            {
                                var propertyItem = new PropertyItem
                                {
                                    Name = partAttribute.Name,
                                    DisplayName = partAttribute.DisplayName,
                                    Id = partAttribute.Id,
                                    Type = partAttribute.NetworkType,
                                    DataType = partAttribute.DataType,
                                    IsDynamicAttribute = true,
                                    Group = propertyData.Group,
                                    IsReadOnly = catchmentAttribute.IsReadOnly
                                };
                                partAttribute.GetCatchmentValue = catchmentAttribute.GetCatchmentValue;
                                partAttribute.SetCatchmentValue = catchmentAttribute.SetCatchmentValue;

                                PartAttributes.Add(partAttribute);

                                propertyItems.Add(propertyItem);
                            }
                        }
                    }
                }
            }

            return propertyItems;

        }

        /// <summary>
        /// Deletes the given columns, or the current selection when none are given, from the
        /// workbook view. Form input stays disabled until the finally block runs.
        /// </summary>
        internal void RemovePropertyItemsFromWorkbookView(IRange rangeToBeDeleted = null, bool bTemplateLoading = false)
        {
            IsFormEnable = false;
            try
            {
                WbViewParts.GetLock();
                // Ends any pending cell edit before the header cells are read.
                WbViewParts.EndEdit();
                if (rangeToBeDeleted == null)
                {
                    rangeToBeDeleted = WbViewParts.RangeSelection;
                }

                if (rangeToBeDeleted != null)
                {
                    // The used column count is captured before any deletion. Columns at or beyond
                    // it, and column 0, are never processed.
                    var beforeDeleteCount = WorkSheetAll.UsedRange.ColumnCount;
                    var totalCount = rangeToBeDeleted.ColumnCount;
                    var count = 1;
                    if (rangeToBeDeleted != null)
                    {
                        var propertyItems = new List<string>();
                        for (int i = 0; i < rangeToBeDeleted.ColumnCount; i++)
                        {
                            if (rangeToBeDeleted.Columns[0, i].EntireColumn.Column != 0 && rangeToBeDeleted.Columns[0, i].EntireColumn.Column < beforeDeleteCount)
                            {
                                // Row 0 of each column holds the property name that identifies it.
                                var cellValue = rangeToBeDeleted.Columns[0, i].EntireColumn.Cells[0, 0].Value;
                                if (cellValue != null && !string.IsNullOrEmpty(cellValue.ToString()))
                                {
                                    propertyItems.Add(cellValue.ToString());
                                }
                                else
                                {
                                    // A column with an empty header has no property behind it, so
                                    // only the sheet column is deleted.
                                    rangeToBeDeleted.Columns[0, i].EntireColumn.Delete();
                                }
                                // Integer progress percent. Example: with 3 selected columns this
                                // reports 33, 66 and 100. Skipped columns do not advance the
                                // count.
                                UpdateProgressState(count++ * 100 / totalCount, "Processing..", "Please wait...", true, false);

                            }
                        }
                        // Named properties are removed after the scan, one call each, with the
                        // third argument false.
                        foreach (var propertyItem in propertyItems)
                        {
                            RemovePropertyItemFromWorkbookView(propertyItem, bTemplateLoading, false);
                        }
                        // Commits the DataTable changes made by the removals.
                        _dtMiddleGrid.AcceptChanges();
                    }

                    // The grid refresh is skipped while a template is loading.
                    if (!bTemplateLoading)
                    {
                        UpdatePropertyGridData(null);
                    }

                }
            }
            finally
            {
                // The lock is released, progress is finished and the form is re-enabled even when
                // deletion throws.
                WbViewParts.ReleaseLock();
                FinishProgress();
                IsFormEnable = true;
            }
        }
    }
}
