/*
 * Builds the data behind the pipe-network edit view: a list of network parts and a property grid
 * whose items and groups are filtered by the selected workbook sheet tab. PropertyItemListAll and
 * PropertyGroupListAll hold every attribute and group. UpdatePropertyGridData derives the
 * displayed PropertyItemList and PropertyGroupList from them, while
 * UpdatePipeNetworkElementsGridData refills PipeNetworkElements from PipeNetworkParts in the
 * current sort order. Attributes already placed in the workbook are hidden. The pipe depth
 * placeholder is replaced by generated read-only dynamic interval attributes, which the grid then
 * leaves out. Two small helpers find a worksheet header column by name and adjust rule display
 * names.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;

namespace TELBEZO.CIM.PipePlanner.ViewModels;

internal partial class ViewModelPipesEdit : CivilMainViewModelBase
{
    /// <summary>
    /// Registers one part attribute in the master list. The group name joins attribute group and
    /// network type, then turns underscores into spaces: Calculated_Fields with Pipe gives
    /// "Calculated Fields - Pipe". The item starts hidden when a property with the same Id is
    /// already in the workbook.
    /// </summary>
    private void AddToPropertyItemList(PartAttribute p)
    {
        PropertyItemListAll.Add(new PropertyItem()
        {
            Name = p.Name,
            DisplayName = p.DisplayName,
            Id = p.Id,
            Group = new ExpandableGroupName
            {
                Name = (p.AttributeGroup.ToString() + " - " + p.NetworkType.ToString()).Replace("_", " ").Trim(),
                IsExpanded = true
            },
            IsReadOnly = p.IsReadOnly,
            DataType = p.DataType,
            Type = p.NetworkType,
            IsVisible = !PropertiesAddedToWorkbook.Any(prop => prop.Id == p.Id)
        });

        #region Remove The Pipe Depth field if it was already added

        // The pipe depth placeholder is also hidden once any workbook property's group contains
        // the calculated fields group name, even though its own Id was never added. The lookup by
        // Id returns the first item with that Id, which is the one just added unless Ids repeat.
        if (p.DisplayName == Common.DepthCalculationFieldName)
        {
            if (PropertiesAddedToWorkbook.Any(x => x.Group.ToString().Contains(AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank())))
            {
                var propertyItem = PropertyItemListAll.FirstOrDefault(prop => prop.Id == p.Id);
                if (propertyItem != null)
                {
                    propertyItem.IsVisible = false;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Refills PipeNetworkElements in place, by clearing and re-adding rather than assigning a new
    /// collection, from PipeNetworkParts filtered by sheet tab. An unknown tab value shows all
    /// parts.
    /// </summary>
    private void UpdatePipeNetworkElementsGridData()
    {
        // Refresh the grid
        if (PipeNetworkElements == null)
        {
            PipeNetworkElements = [];
        }

        IEnumerable<PipeNetworkPart> out_filteredPipeNetworkParts;
        switch (SelectedTabIndex)
        {
            case WorkbookSheet.All:
                out_filteredPipeNetworkParts = PipeNetworkParts;
                break;
            case WorkbookSheet.Structure:
                out_filteredPipeNetworkParts = PipeNetworkParts.Where(p => p.Type == NetworkType.Structure);
                break;
            case WorkbookSheet.Pipe:
                out_filteredPipeNetworkParts = PipeNetworkParts.Where(p => p.Type == NetworkType.Pipe);
                break;
            default:
                out_filteredPipeNetworkParts = PipeNetworkParts;
                break;
        }

        PipeNetworkElements.Clear();

        //Sorting Logic
        if (_currentPartsListSortDirection == ListSortDirection.Ascending)
        {
            if (_currentPartsListSortColumn.ToLower() == "name")
            {
                // Names use Extensions.AlphanumComparator, while description and network name use
                // default string ordering.
                out_filteredPipeNetworkParts = out_filteredPipeNetworkParts.OrderBy(e => e.Name, new Extensions.AlphanumComparator<string>());
            }
            else if (_currentPartsListSortColumn.ToLower() == "description")
            {
                out_filteredPipeNetworkParts = out_filteredPipeNetworkParts.OrderBy(e => e.Description);
            }
            else if (_currentPartsListSortColumn.ToLower() == "network")
            {
                out_filteredPipeNetworkParts = out_filteredPipeNetworkParts.OrderBy(e => e.NetworkInformation.Name);
            }
        }
        else
        {
            if (_currentPartsListSortColumn.ToLower() == "name")
            {
                out_filteredPipeNetworkParts = out_filteredPipeNetworkParts.OrderByDescending(e => e.Name, new Extensions.AlphanumComparator<string>());
            }
            else if (_currentPartsListSortColumn.ToLower() == "description")
            {
                out_filteredPipeNetworkParts = out_filteredPipeNetworkParts.OrderByDescending(e => e.Description);
            }
            else if (_currentPartsListSortColumn.ToLower() == "network")
            {
                out_filteredPipeNetworkParts = out_filteredPipeNetworkParts.OrderByDescending(e => e.NetworkInformation.Name);
            }
        }

        // The deferred filter and sort are evaluated here, once, into a list before adding.
        out_filteredPipeNetworkParts.ToList().ForEach(p =>
        {
            PipeNetworkElements.Add(p);
        });
    }

    /// <summary>
    /// Rebuilds the displayed property grid for the current tab. When no expander state is passed,
    /// the groups currently shown as collapsed are recorded first, so they can be collapsed again
    /// after the rebuild. Only collapsed groups are recorded because rebuilt items start expanded.
    /// </summary>
    private void UpdatePropertyGridData(List<PropertyGroupExpanderState> propertyGroupExpanderState = null)
    {
        //Refresh the grid
        if (PropertyItemList == null)
        {
            PropertyItemList = [];
        }       

        if (propertyGroupExpanderState == null)
        {
            propertyGroupExpanderState = [];
            PropertyItemList.Where(g => g.Group.IsExpanded == false).ToList().ForEach(propertyItem =>
            {
                propertyGroupExpanderState.Add(new PropertyGroupExpanderState { Name = propertyItem.Group.ToString(), IsExpanded = propertyItem.Group.IsExpanded.Value });
            });
        }
        PropertyGroupList.Clear();

        var _propertyItemList = new List<PropertyItem>();

        switch (SelectedTabIndex)
        {
            case WorkbookSheet.All:
                this.PropertyItemListAll.ForEach(p =>
                {
                    // Both-type items are copied under a new group name without the Both word, so
                    // the master item keeps its own group. Other items are added as the same
                    // instances.
                    if (p.Type == NetworkType.Both)
                    {
                        _propertyItemList.Add(new PropertyItem
                        {
                            Group = new ExpandableGroupName { Name = p.Group.ToString().RemoveBothWord(), IsExpanded = true },
                            Name = p.Name,
                            DisplayName = p.DisplayName,
                            Id = p.Id,
                            IsReadOnly = p.IsReadOnly,
                            Type = p.Type,
                            DataType = p.DataType,
                            IsVisible = p.IsVisible
                        });
                    }
                    else
                        _propertyItemList.Add(p);
                });

                this.PropertyGroupListAll.ForEach(p =>
                {
                    PropertyGroupList.Add(new ExpandableGroupName { Name = p.ToString().RemoveBothWord() });
                });
                break;
            case WorkbookSheet.Structure:
                this.PropertyGroupListAll.ForEach(p =>
                {
                    // Only groups whose name mentions Structure or Both are kept on this tab, and
                    // both words are stripped from the displayed name.
                    if (p.ToString().Contains(NetworkType.Structure.ToString()) || p.ToString().Contains(NetworkType.Both.ToString()))
                    {
                        PropertyGroupList.Add(new ExpandableGroupName { Name = p.ToString().RemoveStructureWord().RemoveBothWord() });
                    }
                });

                this.PropertyItemListAll.ForEach(p =>
                {
                    if (p.Type == NetworkType.Both || p.Type == NetworkType.Structure)
                    {
                        _propertyItemList.Add(new PropertyItem
                        {
                            Group = new ExpandableGroupName { Name = p.Group.ToString().RemoveStructureWord().RemoveBothWord(), IsExpanded = true },
                            Name = p.Name,
                            DisplayName = p.DisplayName,
                            Id = p.Id,
                            IsReadOnly = p.IsReadOnly,
                            Type = p.Type,
                            DataType = p.DataType,
                            IsVisible = p.IsVisible
                        });
                    }
                });
                break;
            case WorkbookSheet.Pipe:
                this.PropertyGroupListAll.ForEach(p =>
                {
                    // Mirrors the Structure tab, using the Pipe and Both words.
                    if (p.ToString().Contains(NetworkType.Pipe.ToString()) || p.ToString().Contains(NetworkType.Both.ToString()))
                    {
                        PropertyGroupList.Add(new ExpandableGroupName { Name = p.ToString().RemovePipeWord().RemoveBothWord() });
                    }
                });

                this.PropertyItemListAll.ForEach(p =>
                {
                    if (p.Type == NetworkType.Both || p.Type == NetworkType.Pipe)
                    {
                        _propertyItemList.Add(new PropertyItem
                        {
                            Group = new ExpandableGroupName { Name = p.Group.ToString().RemovePipeWord().RemoveBothWord(), IsExpanded = true },
                            Name = p.Name,
                            DisplayName = p.DisplayName,
                            Id = p.Id,
                            IsReadOnly = p.IsReadOnly,
                            Type = p.Type,
                            DataType = p.DataType,
                            IsVisible = p.IsVisible
                        });
                    }
                });
                break;
            default:
                // Unknown tab values use the master list itself, so the group renaming below
                // changes the master items too.
                _propertyItemList = PropertyItemListAll;
                break;
        }

        #region if checkbox selected then remove _both word

        // With at least one network selected, the grid takes only visible items that are not
        // dynamic. The interval attributes made by AddItemToTempPropertyListCalculatedFiled are
        // therefore never listed here.
        if (PipeNetworks.Where(i => i.IsSelected).Count() > 0)
        {
            _propertyItemList.ForEach(x =>
            {
                x.Group.Name = x.Group.ToString().RemoveBothWord().Trim();
            });

            PropertyItemList.Clear();
            _propertyItemList.Where(p => p.IsVisible && !p.IsDynamicAttribute).ToList().ForEach(PropertyItemList.Add);
            if (propertyGroupExpanderState != null)
            {
                PropertyItemList.ToList().ForEach(p =>
                {
                    // Saved state is matched by group name, so it applies only when the rebuilt
                    // group's name is exactly the same after the word stripping above.
                    var propertyGroupExpanderObj = propertyGroupExpanderState.FirstOrDefault(g => p.Group.ToString() == g.Name);
                    if (propertyGroupExpanderObj != null)
                    {
                        p.Group.IsExpanded = propertyGroupExpanderObj.IsExpanded;
                    }
                });
            }
        }
        else if (PipeNetworks.Where(i => i.IsSelected).Count() == 0)
        {
            // With no network selected, every item and group with a non-empty name is removed.
            PropertyItemList.Where(x => !string.IsNullOrEmpty(x.Name)).ToList().All(i => PropertyItemList.Remove(i));
            PropertyGroupList.Where(x => !string.IsNullOrEmpty(x.ToString())).ToList().All(i => PropertyGroupList.Remove(i));
        }
        // Runs in both branches, once the lists are final.
        AssignPropertyExpanderState(SelectedTabIndex);

        #endregion                
    }    

    /// <summary>
    /// Scans row 0 across as many columns as the used range has, comparing header text
    /// case-insensitively. It returns the first matching cell, or null. An empty header cell has a
    /// null value and never matches.
    /// </summary>
    private SpreadsheetGear.IRange GetAttributeColumn(SpreadsheetGear.IWorksheet workSheet, string attributeName)
    {
        for (int i = 0; i < workSheet.UsedRange.ColumnCount; i++)
        {
            if (workSheet.Cells[0, i].Value?.ToString().ToUpper() == attributeName.ToUpper())
            {
                return workSheet.Cells[0, i];
            }
        }
        return null;
    }

    /// <summary>
    /// For items whose group, normalised by GetForMatchValue, contains the Rules group name, the
    /// rule word is removed before AddRuleWord appends it, so a name already carrying it isn't
    /// doubled. Other names come back unchanged.
    /// </summary>
    private string AddSuffixToPropertyName(PropertyItem propertyItem)
    {
        string displayName = new string(propertyItem.DisplayName);

        if ((propertyItem.Group.ToString()).GetForMatchValue().Contains(AttributeGroup.Rules.ToString().GetForMatchValue()))
        {
            displayName = displayName.RemoveRuleWord().AddRuleWord();
        }

        return displayName;
    }

    /// <summary>
    /// Replaces the pipe depth placeholder in the caller's list with generated interval attributes.
    /// Returns false when the placeholder is absent, no pipe is in the workbook, nothing is
    /// generated, or the user cancels. In the last three cases the placeholder has already been
    /// removed from the list passed by ref.
    /// </summary>
    private bool AddItemToTempPropertyListCalculatedFiled(ref List<PropertyItem> propertyItems)
    {
        var selectedPipeNetwork = propertyItems.Where(x => x.Name == Common.DepthCalculationFieldName).FirstOrDefault();
        if (selectedPipeNetwork == null)
        {
            return false;
        }

        propertyItems.RemoveAll(p => p.Name == Common.DepthCalculationFieldName);

        if (PipeNetworkPartsAddedToWorkbook.Where(x => x.Type == NetworkType.Pipe).Count() <= 0)
        {
            MessageHandler.ShowMessage("Please add at least one pipe to use Pipe Depth property", System.Windows.Forms.MessageBoxIcon.Information);
            return false;
        }

        // Generation gets the highest existing attribute Id together with the current attributes,
        // so new Ids can follow on from it.
        var attributes = PartAttribute.GetCalculatedAttributes(PipeNetworkPartsAddedToWorkbook, DwgDocument, PartAttributes.Max(x => x.Id), PartAttributes);

        if (attributes.Count == 0)
        {
            return false;
        }

        // More than 100 attributes requires confirmation. Exactly 100 proceeds without asking.
        if (attributes.Count > 100)
        {
            if (!MessageHandler.ConfirmDialog($"Pipe Planner is going to add {attributes.Count} pipe depth at interval properties. It may take some time. You can change the range interval in options to decrease the wait time. Please click Yes to continue or else click No to cancel.", System.Windows.Forms.MessageBoxIcon.Information))
            {
                return false;
            }
        }

        // Every master item in the calculated fields group is hidden, the placeholder included,
        // before the generated items are added.
        this.PropertyItemListAll.ForEach(p =>
        {
            if (p.Group.ToString().Contains(AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank()))
            {
                p.IsVisible = false;
            }
        });

        foreach (var item in attributes)
        {
            // Each generated item is read-only and grouped under the bare calculated fields name
            // with no network suffix. It carries its start and end range and is marked dynamic, so
            // UpdatePropertyGridData leaves it out of the grid.
            var prop = new PropertyItem()
            {
                Name = item.Name,
                DisplayName = item.DisplayName,
                Id = item.Id,
                Type = item.NetworkType,
                Group = new ExpandableGroupName
                {
                    Name = AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank(),
                },
                DataType = item.DataType,
                IsReadOnly = true,
                StartRange = item.StartRange,
                EndRange = item.EndRange,
                IsDynamicAttribute = true
            };
            // The attribute is also added to PartAttributes, so the next call's maximum Id
            // includes it.
            PartAttributes.Add(item);
            propertyItems.Add(prop);
        }
        return true;
    }
}
