/*
 * Builds and refreshes the property panel and element list of the pipe-network edit view.
 * ReloadPropertyItemList empties the property item and group-name stores, then hands each
 * attribute group's shared properties to its own handler. AddToPropertyItemList turns one
 * attribute into a PropertyItem and derives its visibility from the active filters.
 * RefreshPropertyItemList copies the stored items that suit the selected tab into the bound
 * PropertyItemList and restores each group's expanded state. ProcessElements fills
 * PipeNetworkElements for the same tab in the chosen sort order, and the last two helpers find a
 * worksheet header cell and format a display name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Classes.Extensions;
using TELBEZO.CIM.PipePlanner.Enums;
using SpreadsheetGear;
using SGR = TELBEZO.CIM.PipePlanner.Classes.Common;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.PipePlanner.Resources;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReloadPropertyItemList()
        {
            // Both stores are emptied first so the handlers below rebuild them from scratch
            // instead of adding duplicates on every reload.
            GetExpandableGroupNames().Clear();
            GetPropertyItems().Clear();

            // Groups are dispatched in a fixed order: project, plan, construction, parts list,
            // then the structure-related groups, rules, and ungrouped attributes last. Each query
            // re-reads the shared properties, and ToList is needed because ForEach exists only on
            // List. An attribute whose group is not listed here reaches no handler.
            GetPipeNetworkSharedProperties().Where(s => s.AttributeGroup == AttributeGroup.Project).ToList().ForEach(ProcessProject);
            GetPipeNetworkSharedProperties().Where(s => s.AttributeGroup == AttributeGroup.Plan).ToList().ForEach(ProcessPlan);
            GetPipeNetworkSharedProperties().Where(s => s.AttributeGroup == AttributeGroup.Construction).ToList().ForEach(ProcessConstruction);
            GetPipeNetworkSharedProperties().Where(s => s.AttributeGroup == AttributeGroup.PartsList).ToList().ForEach(ProcessPartsList);

            GetPipeNetworkSharedProperties().Where(s => s.AttributeGroup == AttributeGroup.Structure).ToList().ForEach(ProcessStructure);
            GetPipeNetworkSharedProperties().Where(s => s.AttributeGroup == AttributeGroup.Rim).ToList().ForEach(ProcessRim);
            GetPipeNetworkSharedProperties().Where(s => s.AttributeGroup == AttributeGroup.Flow).ToList().ForEach(ProcessFlow);
            GetPipeNetworkSharedProperties().Where(s => s.AttributeGroup == AttributeGroup.Support).ToList().ForEach(ProcessSupport);
            GetPipeNetworkSharedProperties().Where(s => s.AttributeGroup == AttributeGroup.Cover).ToList().ForEach(ProcessCover);
            GetPipeNetworkSharedProperties().Where(s => s.AttributeGroup == AttributeGroup.Casting).ToList().ForEach(ProcessCasting);
            GetPipeNetworkSharedProperties().Where(s => s.AttributeGroup == AttributeGroup.Base).ToList().ForEach(ProcessBase);

            GetPipeNetworkSharedProperties().Where(s => s.AttributeGroup == AttributeGroup.Rules).ToList().ForEach(ProcessRules);

            GetPipeNetworkSharedProperties().Where(s => s.AttributeGroup == AttributeGroup.None).ToList().ForEach(ProcessNone);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddToPropertyItemList(PartAttribute a)
        {
            // Each item gets its own new group object, expanded by default, named from the
            // attribute group, a dash and the network type. For example, a Plan attribute on a
            // Pipe yields a name built from "Plan", the dash and "Pipe", with SGR.strTmpNamespace
            // replaced by a space and the result trimmed.
            GetPropertyItems().Add(new PropertyItem
            {
                Name = a.Name,
                DisplayName = a.DisplayName,
                Id = a.Id,
                Group = new ExpandableGroupName
                {
                    Name = ($"{a.AttributeGroup}{Constants.Dash}{a.NetworkType}").Replace(SGR.strTmpNamespace, Constants.Space).Trim(),
                    IsExpanded = true
                },
                IsReadOnly = a.IsReadOnly,
                DataType = a.DataType,
                Type = a.NetworkType,
                IsVisible = !GetPropertyItemFilters().Any(n => (a.AttributeGroup == AttributeGroup.Project && n.Type == NetworkTypes.None) || (n.Name.Contains($"{a.AttributeGroup.ToString()}") && (string.IsNullOrEmpty($"{n.Type}") || n.Type.Equals(a.NetworkType))))
            });

            // The block display-name item gets an extra rule: it is hidden whenever a
            // UseRightOfWay filter is present, whatever the general filter test decided.
            if (a.DisplayName == SGR.BlockDisplayName)
            {
                if (GetPropertyItemFilters().Any(s => s.Name == TileNames.UseRightOfWay))
                {
                    // The lookup takes the first item with that display name, which is the one
                    // just added unless an earlier item shared the name.
                    var attr = GetPropertyItems().FirstOrDefault(s => s.DisplayName == SGR.BlockDisplayName);
                    if (attr != null) attr.IsVisible = false;
                }
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessElements()
        {
            // The bound collection is created lazily on first use, so later calls reuse the same
            // instance.
            if (PipeNetworkElements == null)
            {
                PipeNetworkElements = new ObservableCollection<PipeNetworkPart>();
            }
            IEnumerable<PipeNetworkPart> elements;
            // The Structure and Pipe tabs keep only parts of that network type; All and any
            // unknown tab show every parent part.
            switch (SelectedTabIndex)
            {
                case WorkbookSheet.All:
                    elements = GetParentPipeNetworkParts();
                    break;
                case WorkbookSheet.Structure:
                    elements = GetParentPipeNetworkParts().Where(s => s.NetworkType == NetworkTypes.Structure);
                    break;
                case WorkbookSheet.Pipe:
                    elements = GetParentPipeNetworkParts().Where(s => s.NetworkType == NetworkTypes.Pipe);
                    break;
                default:
                    elements = GetParentPipeNetworkParts();
                    break;
            }

            // The bound list is emptied before refilling so that parts from a previous tab or sort
            // do not remain.
            PipeNetworkElements.Clear();

            // Header names are compared case-insensitively through ToLower. A header that matches
            // none of the three names leaves the tab-filtered order unchanged.
            if (_listSortDirection == ListSortDirection.Ascending)
            {
                if (_sortHeaderName.ToLower() == TileNames.Network.ToLower())
                {
                    // Network sorting uses AlphanumComparator on Major instead of the default
                    // string ordering.
                    elements = elements.OrderBy(s => s.Major, new AlphanumComparator<string>());
                }
                else if (_sortHeaderName.ToLower() == Common.ATTRIBUTE_NAME.ToLower()) 
                {
                    elements = elements.OrderBy(s => s.ColumnHeaderNames);
                }
                else if (_sortHeaderName.ToLower() == TileNames.Part.ToLower())
                {
                    elements = elements.OrderBy(s => s.Name);
                }
            }
            else
            {
                if (_sortHeaderName.ToLower() == TileNames.Network.ToLower())
                {
                    elements = elements.OrderByDescending(s => s.Major, new AlphanumComparator<string>());
                }
                else if (_sortHeaderName.ToLower() == Common.ATTRIBUTE_NAME.ToLower())
                {
                    elements = elements.OrderByDescending(s => s.ColumnHeaderNames);
                }
                else if (_sortHeaderName.ToLower() == TileNames.Part.ToLower())
                {
                    elements = elements.OrderByDescending(s => s.Name);
                }
            }

            // ToList evaluates the deferred filter and sort once before each part is handed to
            // AddToPipeNetworkElements.
            elements.ToList().ForEach(AddToPipeNetworkElements);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshPropertyItemList(List<PropertyGroupExpanderState> propertyGroupExpanderState = null)
        {
            if (PropertyItemList == null)
            {
                PropertyItemList = new ObservableCollection<PropertyItem>();
            }

            // When no saved state is passed, the current expanded flag of every displayed item's
            // group is captured before the list is cleared, so groups the user collapsed stay
            // collapsed. Several items can share a group name, and the later lookup uses the first
            // entry.
            if (propertyGroupExpanderState == null)
            {
                propertyGroupExpanderState = new List<PropertyGroupExpanderState>();
                PropertyItemList.Where(s => s.Group != null).ToList().ForEach(s => propertyGroupExpanderState.Add(new PropertyGroupExpanderState { Name = s.Group.Name, IsExpanded = s.Group.IsExpanded == true }));
            }

            GetDisplayedGroupNames().Clear();
            var propertyItemList = new List<PropertyItem>();
            switch (SelectedTabIndex)
            {
                case WorkbookSheet.All:
                    GetPropertyItems().ForEach(s => propertyItemList.Add(s));
                    GetExpandableGroupNames().ForEach(n => GetDisplayedGroupNames().Add(n));
                    break;
                case WorkbookSheet.Structure:
                    // The Structure tab drops groups whose name contains the Pipe type name and
                    // items typed Pipe. The Pipe tab does the reverse for Structure.
                    GetExpandableGroupNames().ForEach(n => { if (!n.Name.Contains(NetworkTypes.Pipe.ToString())) GetDisplayedGroupNames().Add(n); });
                    GetPropertyItems().ForEach(s => { if (s.Type != NetworkTypes.Pipe) propertyItemList.Add(s); });
                    break;
                case WorkbookSheet.Pipe:
                    GetExpandableGroupNames().ForEach(n => { if (!n.Name.Contains(NetworkTypes.Structure.ToString())) GetDisplayedGroupNames().Add(n); });
                    GetPropertyItems().ForEach(s => { if (s.Type != NetworkTypes.Structure) propertyItemList.Add(s); });
                    break;
                default:
                    // An unknown tab uses the store list itself rather than a copy. In every case
                    // the items are the same objects as in the store, so the IsEnabled changes
                    // below reach the store as well.
                    propertyItemList = GetPropertyItems();
                    break;
            }

            // Only when at least one network is selected are the items enabled and the bound list
            // rebuilt from the visible ones.
            if (PipeNetworks.Where(n => n.IsSelected).Count() > 0)
            {
                propertyItemList.ForEach(s => s.IsEnabled = true);
                PropertyItemList.Clear();
                propertyItemList.Where(s => s.IsVisible).ToList().ForEach(PropertyItemList.Add);

                PropertyItemList.ToList().ForEach(s =>
                {
                    var state = propertyGroupExpanderState.FirstOrDefault(p => p.Name == s.Group.Name);
                    if (state != null) s.Group.IsExpanded = state.IsExpanded;
                });
            }
            else
            {
                // With no network selected, the bound list is not rebuilt and keeps its previous
                // contents. Its visible items are disabled and displayed groups are collapsed, and
                // All is used only to apply that change to every element.
                PropertyItemList.Where(s => s.IsVisible).ToList().All(s => { s.IsEnabled = false; return true; });
                GetDisplayedGroupNames().Where(n => n != null).ToList().All(n => { n.IsExpanded = false; return true; });
            }

            // The worksheet is updated for the current tab in both branches.
            UpdateWorkbookSheet(SelectedTabIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IRange GetSpecificRange(IWorksheet sheet, string headerName)
        {
            // Scans header row 0 across the used column count and compares case-insensitively
            // through ToUpper. Empty cells are skipped by the null-conditional, and null is
            // returned when no header matches.
            for (var i = 0; i < sheet.UsedRange.ColumnCount; i++)
            {
                if (sheet.Cells[0, i].Value?.ToString().ToUpper() == headerName.ToUpper())
                {
                    return sheet.Cells[0, i];
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDisplayName(PropertyItem g)
        {
            var copyName = string.Copy(g.DisplayName);
            // Null characters are stripped from both sides before checking whether the group text
            // contains the Rules group name. Only Rules items have their copied name rewritten by
            // the two extension methods; all others return the plain copy.
            if (g.Group.ToString().ReplaceNullCharacterWithEmptyString().Contains(AttributeGroup.Rules.ToString().ReplaceNullCharacterWithEmptyString()))
            {
                copyName = copyName.ReplaceNameHeadersWithPN().RETURNPIPINGNETWORK();
            }

            return copyName;
        }
    }
}
