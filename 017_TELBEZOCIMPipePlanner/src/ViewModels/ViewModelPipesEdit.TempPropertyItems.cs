/*
 * Prepares property columns for the pipe network workbook. Pipe in/pipe out group items are
 * expanded into one item per generated attribute. Chosen items are copied into
 * PropertiesAddedToWorkbook with a network-type suffix on their group name. Fresh property ids,
 * part ids and custom column headings are picked above those already used. The column order of the
 * current sheet is recorded in PropertyColumnsOrderInSheets. The methods share PartAttributes,
 * PropertiesAddedToWorkbook and the workbook part lists, so attributes added during expansion
 * raise the ids that GetNewPropertyId hands out afterwards.
 */
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Aec.PropertyData.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Commands;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.Views;
using TELBEZO.C3D.Shared.ViewModels;

using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using TELBEZO.CIM.PipePlanner.Exceptions;
using Autodesk.AutoCAD.ApplicationServices;
using System.Diagnostics.Contracts;
using TELBEZO.C3D.Shared.Enums;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Returns true only when the list held pipe in/out items and at least one structure is in
        /// the workbook. It returns false with no such items, or after dropping them and showing a
        /// message when there is no structure. Either way the caller's list no longer holds the
        /// original pipe in/out items.
        /// </summary>
        private bool AddItemToTempPropertyListPipeInOut(ref List<PropertyItem> propertyItems)
        {
            // Contains is used rather than equality, so a group text with a suffix such as " -
            // Structure" still matches. The result is a separate list, so the loop below can
            // insert into and remove from propertyItems without breaking its enumerator.
            var pipeInOutPropertyItems = propertyItems.Where(x => x.Group.ToString().Contains(AttributeGroup.Pipe_In.ReplaceUnderScoreToBlank()) || x.Group.ToString().Contains(AttributeGroup.Pipe_Out.ReplaceUnderScoreToBlank())).ToList();
            if (pipeInOutPropertyItems.Count() > 0)
            {
                var structuresInPipePlanner = PipeNetworkPartsAddedToWorkbook.Where(x => x.Type == NetworkType.Structure).Count();
                if (structuresInPipePlanner > 0)
                {
                    foreach (var pipeInOutpropertyItem in pipeInOutPropertyItems)
                    {
                        // Names must match, and the attribute group is compared with the item's
                        // group after the structure word is removed. The result may be null.
                        var matchingAttribute = PartAttributes.Where(x => x.Name == pipeInOutpropertyItem.Name && x.AttributeGroup.ReplaceUnderScoreToBlank().Trim() == pipeInOutpropertyItem.Group.ToString().RemoveStructureWord().Trim()).FirstOrDefault();
                        // Pipe_Out is chosen when the group text contains its name, otherwise
                        // Pipe_In. PartAttributes must not be empty here, because Max on an empty
                        // sequence throws.
                        var pipeInOutAttributes = PartAttribute.GetPipeInOutAttributes(PipeNetworkPartsAddedToWorkbook, PartAttributes.Max(x => x.Id), pipeInOutpropertyItem.Name, pipeInOutpropertyItem.Group.ToString().Contains(AttributeGroup.Pipe_Out.ReplaceUnderScoreToBlank()) ? AttributeGroup.Pipe_Out : AttributeGroup.Pipe_In, matchingAttribute);
                        if (pipeInOutAttributes != null && pipeInOutAttributes.Count() > 0)
                        {
                            foreach (var obj in pipeInOutAttributes)
                            {
                                var attributeItem = new PropertyItem
                                {
                                    Name = obj.Name.RemoveStructureWord(),
                                    DisplayName = obj.DisplayName,
                                    Id = obj.Id,
                                    Type = obj.NetworkType,
                                    Group = pipeInOutpropertyItem.Group,
                                    DataType = obj.DataType,
                                    IsDynamicAttribute = true,
                                    IsReadOnly = pipeInOutpropertyItem.IsReadOnly
                                };
                                // Each generated attribute reuses the get and set delegates of the
                                // matched attribute. Both stay null when no attribute matched.
                                obj.GetValuePipeInOut = matchingAttribute != null ? matchingAttribute.GetValuePipeInOut : null;
                                obj.SetValuePipeInOut = matchingAttribute != null ? matchingAttribute.SetValuePipeInOut : null;
                                PartAttributes.Add(obj);
                                // Each insert goes at the current index of the original item, so
                                // generated items keep their order ahead of it. Example: [A, P, B]
                                // with x then y gives [A, x, P, B], then [A, x, y, P, B]. After
                                // the removal below this becomes [A, x, y, B].
                                propertyItems.Insert(propertyItems.IndexOf(pipeInOutpropertyItem), attributeItem);
                            }
                            // The original group item is hidden in the full list only when the
                            // expansion produced attributes.
                            var templistItem = PropertyItemListAll.FirstOrDefault(s => s.Id == pipeInOutpropertyItem.Id);
                            if (templistItem != null)
                                templistItem.IsVisible = false;
                        }
                        // The original item is removed even when no attributes were generated for
                        // it.
                        propertyItems.Remove(pipeInOutpropertyItem);
                    }
                    return true;
                }
                else
                {
                    // Without a structure, every pipe in/out item is dropped from the caller's
                    // list before the message is shown.
                    propertyItems.RemoveAll(x => pipeInOutPropertyItems.Contains(x));
                    MessageHandler.ShowMessage($"Please add at least one structure to use pipe in/pipe out properties", System.Windows.Forms.MessageBoxIcon.Information);
                    return false;

                }
            }
            return false;
        }

        /// <summary>
        /// Items whose Id is already in PropertiesAddedToWorkbook are skipped. Because each added
        /// item is checked by later iterations, a repeated Id in the input is also added only once.
        /// </summary>
        private void AddItemToTempPropertyList(List<PropertyItem> propertyItems)
        {
            foreach (var propertyItem in propertyItems)
            {
                if (!PropertiesAddedToWorkbook.Any(p => p.Id == propertyItem.Id))
                {
                    var item = new PropertyItem
                    {
                        Name = propertyItem.Name,
                        DisplayName = AddSuffixToPropertyName(propertyItem),
                        Id = propertyItem.Id,
                        Type = propertyItem.Type,
                        Group = propertyItem.Group,
                        DataType = propertyItem.DataType,
                        StartRange = propertyItem.StartRange,
                        EndRange = propertyItem.EndRange,
                        IsReadOnly = propertyItem.IsReadOnly
                    };
                    // The suffix is appended only when the group text does not already contain it,
                    // which stops repeated calls from stacking suffixes. Example: a Structure item
                    // in group "Pipe In" gets the group name "Pipe In - Structure". A type other
                    // than these three leaves the name unchanged.
                    if (item.Type == NetworkType.Both && !item.Group.ToString().Contains("- Both"))
                        item.Group.Name = item.Group.Name?.ToString() + $" - Both";
                    else if (item.Type == NetworkType.Structure && !item.Group.ToString().Contains("- Structure"))
                        item.Group.Name = item.Group.Name?.ToString() + $" - Structure";
                    else if (item.Type == NetworkType.Pipe && !item.Group.ToString().Contains("- Pipe"))
                        item.Group.Name = item.Group.Name?.ToString() + $" - Pipe";

                    PropertiesAddedToWorkbook.Add(item);
                }
            }
        }

        /// <summary>
        /// Starts one above the highest PartAttributes id and steps past ids already taken in the
        /// workbook. Example: the highest attribute id is 40 and the workbook uses 41 and 42, so
        /// the result is 43. Throws if PartAttributes is empty.
        /// </summary>
        private int GetNewPropertyId()
        {
            var newId = PartAttributes.Max(p => p.Id) + 1;
            while (PropertiesAddedToWorkbook.Any(p => p.Id == newId))
            {
                newId++;
            }
            return newId;
        }

        private string GetNewColumnHeading()
        {
            // The pattern is anchored, so only a custom name of C followed only by digits
            // counts.
            if (!PropertiesAddedToWorkbook.Any(p => p.IsCustomProperty && Regex.IsMatch(p.Name, @"^C[0-9]+\z")))
                return "C1";
            else
            {
                // Every matching custom property name is parsed from its second character on. Example: C1
                // and C3 give C4, so gaps are never refilled.
                var newNumber = PropertiesAddedToWorkbook.Where(p => p.IsCustomProperty && Regex.IsMatch(p.Name, @"^C[0-9]+\z")).Select(c => int.Parse(c.Name.Substring(1))).Max();
                return $"C{newNumber + 1}";
            }
        }

        /// <summary>
        /// Same scheme for part ids, starting above the highest id in PipeNetworkPartsAll and
        /// skipping ids used by workbook parts. Example: a maximum of 10 with 11 taken gives 12.
        /// </summary>
        private long GetNewPartId()
        {
            var newId = PipeNetworkPartsAll.Max(p => p.NetworkPartId) + 1;
            while (PipeNetworkPartsAddedToWorkbook.Any(p => p.NetworkPartId == newId))
            {
                newId++;
            }
            return newId;
        }

        /// <summary>
        /// Stores the upper-cased display names of the columns shown on the selected sheet, in view
        /// order. The other sheets are seeded only when their entry is missing or empty, so an
        /// order already kept for them is never overwritten from another tab.
        /// </summary>
        private void GetPropertiesAddedToCurrentTab()
        {
            // With no workbook view, nothing is recorded.
            if (WbViewParts == null)
                return;
            var propertyItems = WbViewParts.GetPropertyItemsAddedToWorkbookView(PropertiesAddedToWorkbook);
            // From the All sheet, the Structure sheet is seeded with Both and Structure columns
            // and the Pipe sheet with Both and Pipe columns.
            if (SelectedTabIndex == WorkbookSheet.All)
            {
                if (PropertyColumnsOrderInSheets.ContainsKey(WorkbookSheet.All))
                {
                    PropertyColumnsOrderInSheets[SelectedTabIndex] = propertyItems.Select(p => p.DisplayName.ToUpper()).ToList();
                }
                else
                {
                    PropertyColumnsOrderInSheets.Add(SelectedTabIndex, propertyItems.Select(p => p.DisplayName.ToUpper()).ToList());
                }

                if (!PropertyColumnsOrderInSheets.ContainsKey(WorkbookSheet.Structure))
                {
                    PropertyColumnsOrderInSheets.Add(WorkbookSheet.Structure,
                        propertyItems.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.Structure).Select(p => p.DisplayName.ToUpper()).ToList());

                }
                else if (PropertyColumnsOrderInSheets[WorkbookSheet.Structure].Count == 0)
                {
                    PropertyColumnsOrderInSheets[WorkbookSheet.Structure] =
                        propertyItems.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.Structure).Select(p => p.DisplayName.ToUpper()).ToList();

                }

                if (!PropertyColumnsOrderInSheets.ContainsKey(WorkbookSheet.Pipe))
                {
                    PropertyColumnsOrderInSheets.Add(WorkbookSheet.Pipe,
                        propertyItems.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.Pipe).Select(p => p.DisplayName.ToUpper()).ToList());

                }
                else if (PropertyColumnsOrderInSheets[WorkbookSheet.Pipe].Count == 0)
                {
                    PropertyColumnsOrderInSheets[WorkbookSheet.Pipe] =
                        propertyItems.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.Pipe).Select(p => p.DisplayName.ToUpper()).ToList();

                }

            }

            // From the Structure sheet, All is seeded with every shown column. Pipe is seeded with
            // Both columns only, so structure-only columns are not carried onto it.
            if (SelectedTabIndex == WorkbookSheet.Structure)
            {
                if (PropertyColumnsOrderInSheets.ContainsKey(SelectedTabIndex))
                {
                    PropertyColumnsOrderInSheets[SelectedTabIndex] = propertyItems.Select(p => p.DisplayName.ToUpper()).ToList();
                }
                else
                {
                    PropertyColumnsOrderInSheets.Add(SelectedTabIndex, propertyItems.Select(p => p.DisplayName.ToUpper()).ToList());
                }
                if (!PropertyColumnsOrderInSheets.ContainsKey(WorkbookSheet.All))
                    PropertyColumnsOrderInSheets.Add(WorkbookSheet.All, propertyItems.Select(p => p.DisplayName.ToUpper()).ToList());
                else if (PropertyColumnsOrderInSheets[WorkbookSheet.All].Count == 0)
                    PropertyColumnsOrderInSheets[WorkbookSheet.All] = propertyItems.Select(p => p.DisplayName.ToUpper()).ToList();
                if (!PropertyColumnsOrderInSheets.ContainsKey(WorkbookSheet.Pipe))
                {
                    PropertyColumnsOrderInSheets.Add(WorkbookSheet.Pipe,
                        propertyItems.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper()).ToList());

                }
                else if (PropertyColumnsOrderInSheets[WorkbookSheet.Pipe].Count == 0)
                {
                    PropertyColumnsOrderInSheets[WorkbookSheet.Pipe] =
                        propertyItems.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper()).ToList();

                }
            }

            // Mirrors the Structure case: All gets every shown column, and the Structure sheet
            // gets Both columns only.
            if (SelectedTabIndex == WorkbookSheet.Pipe)
            {
                if (PropertyColumnsOrderInSheets.ContainsKey(SelectedTabIndex))
                {
                    PropertyColumnsOrderInSheets[SelectedTabIndex] = propertyItems.Select(p => p.DisplayName.ToUpper()).ToList();
                }
                else
                {
                    PropertyColumnsOrderInSheets.Add(SelectedTabIndex, propertyItems.Select(p => p.DisplayName.ToUpper()).ToList());
                }
                if (!PropertyColumnsOrderInSheets.ContainsKey(WorkbookSheet.All))
                    PropertyColumnsOrderInSheets.Add(WorkbookSheet.All, propertyItems.Select(p => p.DisplayName.ToUpper()).ToList());
                else if (PropertyColumnsOrderInSheets[WorkbookSheet.All].Count == 0)
                    PropertyColumnsOrderInSheets[WorkbookSheet.All] = propertyItems.Select(p => p.DisplayName.ToUpper()).ToList();
                if (!PropertyColumnsOrderInSheets.ContainsKey(WorkbookSheet.Structure))
                {
                    PropertyColumnsOrderInSheets.Add(WorkbookSheet.Structure,
                        propertyItems.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper()).ToList());

                }
                else if (PropertyColumnsOrderInSheets[WorkbookSheet.Structure].Count == 0)
                {
                    PropertyColumnsOrderInSheets[WorkbookSheet.Structure] =
                        propertyItems.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper()).ToList();

                }
            }
        }
    }
}
