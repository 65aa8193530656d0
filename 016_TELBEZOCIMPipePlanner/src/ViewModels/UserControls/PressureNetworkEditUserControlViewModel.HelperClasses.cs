/*
 * Nested helper classes for the pressure network edit view model. Each one keeps a few values in
 * public fields and exposes a predicate or action method that callers pass as a delegate to LINQ
 * queries or list operations. Most are filters that match pressure network parts, attribute
 * values, property items or network info by id or name. The fields must be set before the method
 * is handed over, because each method reads them directly. PropertyGroupBuilder and
 * ExpanderStateCollector save and restore the expanded state of groups and build the property item
 * and group name lists. WorksheetLoader and PartsListWriter drive worksheet reading and writing
 * through the owning view model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TELBEZO.CIM.PipePlanner.Classes;
using DataTable = System.Data.DataTable;

#region Autodesk AutoCAD .NET SDK References
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
#endregion

#region SpreadsheetGear SDK Reference
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear.Formulas;
#endregion

#region Civil3D SDK Reference
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;

#endregion

using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls {
    internal partial class PressureNetworkEditUserControlViewModel : TELBEZO.C3D.Shared.ViewModels.CivilViewModelBase {
        private sealed partial class PropertyItemIdFilter {
            /// <summary>
            /// Predicate that is true when the given item's Id equals p.Id. The argument must be
            /// non-null.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool HasSameId(TELBEZO.CIM.PipePlanner.Classes.PropertyItem pi) {
                return pi.Id == p.Id;
            }
        }
        /// <summary>
        /// Holds a part id as text, a part and a property item. Its two predicates are independent:
        /// one matches parts by normalized id text, the other matches attribute values for the held
        /// part and property.
        /// </summary>
        private sealed class PartAttributeFilter {
            public string partNetworkId;
            public TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart pressureNetworkPart;
            public TELBEZO.CIM.PipePlanner.Classes.PropertyItem propertyItem;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesPartNetworkId(TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart x) {
                // Both sides pass through NormalizePartId, so the numeric NetworkPartId (turned
                // into text) and the text id in partNetworkId are compared in the same form.
                // partNetworkId must be set before this is called.
                return TELBEZO.CIM.PipePlanner.Classes.Extensions.NormalizePartId(x.NetworkPartId.ToString()) == TELBEZO.CIM.PipePlanner.Classes.Extensions.NormalizePartId(partNetworkId);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesAttributeValue(TELBEZO.CIM.PipePlanner.Classes.AttributeValue a) {
                // An attribute value matches only when both PartId and AttributeId agree. This
                // picks out one part's value for one property.
                return a.PartId == pressureNetworkPart.NetworkPartId && a.AttributeId == propertyItem.Id;
            }
        }
        private sealed class PropertyItemFilter {
            public TELBEZO.CIM.PipePlanner.Classes.PropertyItem propertyItem;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool HasSameId(TELBEZO.CIM.PipePlanner.Classes.PropertyItem p) {
                return p.Id == propertyItem.Id;
            }
        }
        /// <summary>
        /// Matches a plain int id, such as one taken from an id list, against the held part's
        /// NetworkPartId.
        /// </summary>
        private sealed class PartIdFilter {
            public TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart pressureNetworkPart;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesPartId(int partId) {
                return partId == pressureNetworkPart.NetworkPartId;
            }
        }
        private sealed class NetworkPartFilter {
            public TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart pressureNetworkPart;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesNetworkPart(TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart x) {
                return x.NetworkPartId == pressureNetworkPart.NetworkPartId;
            }
        }
        /// <summary>
        /// Wraps a part in a shared reference. AttributeValueFilter reads the part through this
        /// holder on every call, so replacing the holder's part changes what later calls match.
        /// </summary>
        private sealed class PressureNetworkPartHolder {
            public TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart pressureNetworkPart;
        }
        private sealed class AttributeValueFilter {
            public TELBEZO.CIM.PipePlanner.Classes.PropertyItem propertyItem;
            public PressureNetworkEditUserControlViewModel.PressureNetworkPartHolder partHolder;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesAttributeValue(TELBEZO.CIM.PipePlanner.Classes.AttributeValue a) {
                // Reads through partHolder at call time, not at construction, so the part assigned
                // to the holder last is the one compared.
                return a.PartId == partHolder.pressureNetworkPart.NetworkPartId && a.AttributeId == propertyItem.Id;
            }
        }
        /// <summary>
        /// Callbacks for building the property view. The append methods add to the lists held in
        /// its fields, while RemovePropertyItem and RemoveGroupName act directly on the view
        /// model's own lists.
        /// </summary>
        private sealed class PropertyGroupBuilder {
            public System.Collections.Generic.List<TELBEZO.CIM.PipePlanner.Classes.PropertyGroupExpanderState> propertyGroupExpanderState;
            public System.Collections.Generic.List<TELBEZO.CIM.PipePlanner.Classes.PropertyItem> _propertyItemList;
            public PressureNetworkEditUserControlViewModel viewModel;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void AddExpanderState(TELBEZO.CIM.PipePlanner.Classes.PropertyItem propertyItem) {
                // Stores the group's text and expanded flag. IsExpanded.Value throws
                // InvalidOperationException if the group's flag is null, so every group must have
                // it set before this runs.
                propertyGroupExpanderState.Add(new TELBEZO.CIM.PipePlanner.Classes.PropertyGroupExpanderState(){Name = propertyItem.Group.ToString(), IsExpanded = propertyItem.Group.IsExpanded.Value});
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void AddPropertyItem(TELBEZO.CIM.PipePlanner.Classes.PropertyItem p) {
                // Items of type Both are added as a new copy whose group name is rewritten by
                // ToGroupHeader and which starts expanded. Items of any other type are added as
                // the same instance, unchanged. Because of the copy, later changes to a Both item
                // do not reach its list entry.
                if (p.Type == TELBEZO.CIM.PipePlanner.Enums.NetworkType.Both) {
                    _propertyItemList.Add(new TELBEZO.CIM.PipePlanner.Classes.PropertyItem(){Group = new TELBEZO.CIM.PipePlanner.Classes.ExpandableGroupName(){Name = TELBEZO.CIM.PipePlanner.Classes.Extensions.ToGroupHeader(p.Group.ToString()), IsExpanded = new System.Nullable<bool>(true)}, Name = p.Name, DisplayName = p.DisplayName, Id = p.Id, IsReadOnly = p.IsReadOnly, Type = p.Type, DataType = p.DataType, IsVisible = p.IsVisible});
                    return;
                }
                _propertyItemList.Add(p);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void AddGroupName(TELBEZO.CIM.PipePlanner.Classes.ExpandableGroupName p) {
                // Adds a new group whose name goes through ToGroupHeader. Each call adds one entry
                // and does not check for duplicates.
                viewModel.GetGroupNameList().Add(new TELBEZO.CIM.PipePlanner.Classes.ExpandableGroupName(){Name = TELBEZO.CIM.PipePlanner.Classes.Extensions.ToGroupHeader(p.ToString())});
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void AddAppurtenanceGroupName(TELBEZO.CIM.PipePlanner.Classes.ExpandableGroupName p) {
                // A group is added only if its text contains one of two looked-up strings; every
                // other group is skipped. The name passes through ToAppurtenanceGroup first, then
                // ToGroupHeader.
                if (p.ToString().Contains(StringTable.Lookup(14014)) || p.ToString().Contains(StringTable.Lookup(25096))) {
                    viewModel.GetGroupNameList().Add(new TELBEZO.CIM.PipePlanner.Classes.ExpandableGroupName(){Name = TELBEZO.CIM.PipePlanner.Classes.Extensions.ToGroupHeader(TELBEZO.CIM.PipePlanner.Classes.Extensions.ToAppurtenanceGroup(p.ToString()))});
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void AddAppurtenancePropertyItem(TELBEZO.CIM.PipePlanner.Classes.PropertyItem p) {
                // Only items of type Both or PressureAppurtenance are kept; other types are
                // dropped without notice. Each kept item is a new copy whose group maps to the
                // appurtenance header and starts expanded, so the source items are never modified.
                if (p.Type == TELBEZO.CIM.PipePlanner.Enums.NetworkType.Both || p.Type == TELBEZO.CIM.PipePlanner.Enums.NetworkType.PressureAppurtenance) {
                    _propertyItemList.Add(new TELBEZO.CIM.PipePlanner.Classes.PropertyItem(){Group = new TELBEZO.CIM.PipePlanner.Classes.ExpandableGroupName(){Name = TELBEZO.CIM.PipePlanner.Classes.Extensions.ToGroupHeader(TELBEZO.CIM.PipePlanner.Classes.Extensions.ToAppurtenanceGroup(p.Group.ToString())), IsExpanded = new System.Nullable<bool>(true)}, Name = p.Name, DisplayName = p.DisplayName, Id = p.Id, IsReadOnly = p.IsReadOnly, Type = p.Type, DataType = p.DataType, IsVisible = p.IsVisible});
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void AddFittingGroupName(TELBEZO.CIM.PipePlanner.Classes.ExpandableGroupName p) {
                // Same pattern as the appurtenance case, using a different first lookup string and
                // ToFittingGroup for the name.
                if (p.ToString().Contains(StringTable.Lookup(13980)) || p.ToString().Contains(StringTable.Lookup(25096))) {
                    viewModel.GetGroupNameList().Add(new TELBEZO.CIM.PipePlanner.Classes.ExpandableGroupName(){Name = TELBEZO.CIM.PipePlanner.Classes.Extensions.ToGroupHeader(TELBEZO.CIM.PipePlanner.Classes.Extensions.ToFittingGroup(p.ToString()))});
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void AddFittingPropertyItem(TELBEZO.CIM.PipePlanner.Classes.PropertyItem p) {
                // Keeps Both and PressureFitting items as expanded copies grouped under the
                // fitting header. All other types are ignored.
                if (p.Type == TELBEZO.CIM.PipePlanner.Enums.NetworkType.Both || p.Type == TELBEZO.CIM.PipePlanner.Enums.NetworkType.PressureFitting) {
                    _propertyItemList.Add(new TELBEZO.CIM.PipePlanner.Classes.PropertyItem(){Group = new TELBEZO.CIM.PipePlanner.Classes.ExpandableGroupName(){Name = TELBEZO.CIM.PipePlanner.Classes.Extensions.ToGroupHeader(TELBEZO.CIM.PipePlanner.Classes.Extensions.ToFittingGroup(p.Group.ToString())), IsExpanded = new System.Nullable<bool>(true)}, Name = p.Name, DisplayName = p.DisplayName, Id = p.Id, IsReadOnly = p.IsReadOnly, Type = p.Type, DataType = p.DataType, IsVisible = p.IsVisible});
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void AddPipeGroupName(TELBEZO.CIM.PipePlanner.Classes.ExpandableGroupName p) {
                // Same pattern again, using a pipe-specific lookup string and ToPipeGroup.
                if (p.ToString().Contains(StringTable.Lookup(25108)) || p.ToString().Contains(StringTable.Lookup(25096))) {
                    viewModel.GetGroupNameList().Add(new TELBEZO.CIM.PipePlanner.Classes.ExpandableGroupName(){Name = TELBEZO.CIM.PipePlanner.Classes.Extensions.ToGroupHeader(TELBEZO.CIM.PipePlanner.Classes.Extensions.ToPipeGroup(p.ToString()))});
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void AddPipePropertyItem(TELBEZO.CIM.PipePlanner.Classes.PropertyItem p) {
                // Keeps Both and PressurePipe items as expanded copies grouped under the pipe
                // header.
                if (p.Type == TELBEZO.CIM.PipePlanner.Enums.NetworkType.Both || p.Type == TELBEZO.CIM.PipePlanner.Enums.NetworkType.PressurePipe) {
                    _propertyItemList.Add(new TELBEZO.CIM.PipePlanner.Classes.PropertyItem(){Group = new TELBEZO.CIM.PipePlanner.Classes.ExpandableGroupName(){Name = TELBEZO.CIM.PipePlanner.Classes.Extensions.ToGroupHeader(TELBEZO.CIM.PipePlanner.Classes.Extensions.ToPipeGroup(p.Group.ToString())), IsExpanded = new System.Nullable<bool>(true)}, Name = p.Name, DisplayName = p.DisplayName, Id = p.Id, IsReadOnly = p.IsReadOnly, Type = p.Type, DataType = p.DataType, IsVisible = p.IsVisible});
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void RestoreExpanderState(TELBEZO.CIM.PipePlanner.Classes.PropertyItem p) {
                // Finds the first saved state whose Name equals the item's group text. For
                // example, a saved state named "X" with IsExpanded false makes a group "X"
                // collapsed. A group with no saved state keeps its current flag.
                PressureNetworkEditUserControlViewModel.ExpanderStateFilter a = new PressureNetworkEditUserControlViewModel.ExpanderStateFilter();
                a.p = p;
                TELBEZO.CIM.PipePlanner.Classes.PropertyGroupExpanderState c = System.Linq.Enumerable.FirstOrDefault<TELBEZO.CIM.PipePlanner.Classes.PropertyGroupExpanderState>((System.Collections.Generic.IEnumerable<TELBEZO.CIM.PipePlanner.Classes.PropertyGroupExpanderState>)propertyGroupExpanderState, new System.Func<TELBEZO.CIM.PipePlanner.Classes.PropertyGroupExpanderState, bool>(a.MatchesGroupName));
                if (c != null) {
                    // Writes into the item's existing Group object, so any other item that shares
                    // that Group instance sees the change too.
                    a.p.Group.IsExpanded = new System.Nullable<bool>(c.IsExpanded);
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool RemovePropertyItem(TELBEZO.CIM.PipePlanner.Classes.PropertyItem i) {
                // Returns false when the item is not in the list. Removal uses PropertyItem
                // equality.
                return viewModel.PropertyItemList.Remove(i);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool RemoveGroupName(TELBEZO.CIM.PipePlanner.Classes.ExpandableGroupName i) {
                // Removes the first equal entry from the view model's group list and returns false
                // if there is none.
                return viewModel.GetGroupNameList().Remove(i);
            }
        }
        /// <summary>
        /// The name comparison is exact and case-sensitive, so it only finds states whose Name was
        /// built from the same group text.
        /// </summary>
        private sealed class ExpanderStateFilter {
            public TELBEZO.CIM.PipePlanner.Classes.PropertyItem p;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesGroupName(TELBEZO.CIM.PipePlanner.Classes.PropertyGroupExpanderState g) {
                return p.Group.ToString() == g.Name;
            }
        }
        /// <summary>
        /// Takes the same snapshot as PropertyGroupBuilder.AddExpanderState but on its own. It adds
        /// one entry per call, so items that share a group produce duplicates, and a FirstOrDefault
        /// lookup then uses the first of them.
        /// </summary>
        private sealed class ExpanderStateCollector {
            public System.Collections.Generic.List<TELBEZO.CIM.PipePlanner.Classes.PropertyGroupExpanderState> propertyGroupExpanderState;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void AddExpanderState(TELBEZO.CIM.PipePlanner.Classes.PropertyItem propertyItem) {
                propertyGroupExpanderState.Add(new TELBEZO.CIM.PipePlanner.Classes.PropertyGroupExpanderState(){Name = propertyItem.Group.ToString(), IsExpanded = propertyItem.Group.IsExpanded.Value});
            }
        }
        private sealed class WorksheetLoader {
            public PressureNetworkEditUserControlViewModel viewModel;
            public bool bTemplateLoading;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void Load() {
                // Reads the used range of whichever worksheet is active when this runs.
                // bTemplateLoading is passed through unchanged.
                viewModel.LoadWorksheetRange(viewModel.GetWorkbook().ActiveWorksheet.UsedRange, bTemplateLoading);
            }
        }
        private sealed class PartItemIdFilter {
            public long partItemId;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesPartItemId(TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart p) {
                // Compares NetworkPartId with a long id; parts whose ids differ never match.
                return p.NetworkPartId == partItemId;
            }
        }
        private sealed class NetworkPartIdFilter {
            public long Id;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesId(TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart x) {
                // Same id comparison as PartItemIdFilter, with the id held in the field Id.
                return x.NetworkPartId == Id;
            }
        }
        private sealed class NetworkInfoFilter {
            public TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart p;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesNetwork(TELBEZO.CIM.PipePlanner.Classes.NetworkInfo n) {
                // p.NetworkInformation must be non-null, otherwise this throws
                // NullReferenceException.
                return n.NetworkId == p.NetworkInformation.NetworkId;
            }
        }
        private sealed class SelectedNetworkPartCollector {
            public PressureNetworkEditUserControlViewModel viewModel;
            public System.Collections.Generic.List<TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart> listPartsToBeAdded;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool IsInSelectedNetwork(TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart p) {
                // True when the part's network is among the networks marked IsSelected. Where
                // keeps only the selected networks, then Any applies MatchesNetwork. If no network
                // is selected, the result is false.
                PressureNetworkEditUserControlViewModel.PartNetworkFilter a = new PressureNetworkEditUserControlViewModel.PartNetworkFilter();
                a.p = p;
                return System.Linq.Enumerable.Any<TELBEZO.CIM.PipePlanner.Classes.NetworkInfo>(System.Linq.Enumerable.Where<TELBEZO.CIM.PipePlanner.Classes.NetworkInfo>((System.Collections.Generic.IEnumerable<TELBEZO.CIM.PipePlanner.Classes.NetworkInfo>)viewModel.PressureNetworks, new System.Func<TELBEZO.CIM.PipePlanner.Classes.NetworkInfo, bool>((TELBEZO.CIM.PipePlanner.Classes.NetworkInfo pn) => {
                    return pn.IsSelected;
                } )), new System.Func<TELBEZO.CIM.PipePlanner.Classes.NetworkInfo, bool>(a.MatchesNetwork));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void AddPart(TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart p) {
                // Appends without checking for duplicates, so calling it twice for the same part
                // adds it twice.
                listPartsToBeAdded.Add(p);
            }
        }
        private sealed class PartNetworkFilter {
            public TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart p;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesNetwork(TELBEZO.CIM.PipePlanner.Classes.NetworkInfo n) {
                return n.NetworkId == p.NetworkInformation.NetworkId;
            }
        }
        private sealed class PartAttributeIdFilter {
            public TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPartAttribute pressureNetworkPartAttribute;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesAttributeId(TELBEZO.CIM.PipePlanner.Classes.PropertyItem prop) {
                // Matches a property item whose Id equals the held attribute's Id.
                return prop.Id == pressureNetworkPartAttribute.Id;
            }
        }
        private sealed class PropertyNameFilter {
            public string selectedPropertyName;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesDisplayName(TELBEZO.CIM.PipePlanner.Classes.PropertyItem p) {
                // Compares case-insensitively by lowering both strings with the current culture.
                // DisplayName and selectedPropertyName must both be non-null.
                return p.DisplayName.ToLower() == selectedPropertyName.ToLower();
            }
        }
        private sealed class PartIdMatcher {
            public long partId;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesPartId(TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart p) {
                // Another long-id match against NetworkPartId.
                return p.NetworkPartId == partId;
            }
        }
        private sealed class PartOrderProvider {
            public System.Collections.Generic.List<long> lstPartsAdded;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal int GetPartIndex(TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart p) {
                // Returns the part's position in lstPartsAdded, or -1 if it is absent. A part that
                // is not in the list therefore gets a value lower than any listed index.
                return lstPartsAdded.IndexOf(p.NetworkPartId);
            }
        }
        private sealed class PartsListWriter {
            public System.Collections.Generic.List<object> PartsList;
            public PressureNetworkEditUserControlViewModel viewModel;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void WriteParts() {
                // The row counter starts at 1 and only advances when a part is actually written.
                // This keeps rows contiguous when entries are null or unmatched: for [5, null, 9]
                // with both ids found, the parts go to rows 1 and 2.
                int a = 1;
                foreach (object d in PartsList) {
                    // A fresh filter per entry, so a partId from the previous entry never carries
                    // over.
                    PressureNetworkEditUserControlViewModel.PartTypeFilter e = new PressureNetworkEditUserControlViewModel.PartTypeFilter();
                    if (d != null) {
                        // The TryParse result is ignored. If the text does not parse, partId stays
                        // 0 and the lookup runs with 0.
                        long.TryParse(d.ToString(), out e.partId);
                        // The predicate depends on the selected tab: the pipe tab uses
                        // MatchesPressurePipe, the fitting tab uses MatchesPressureFitting, and
                        // any other tab uses MatchesPressureAppurtenance. The first matching part
                        // from GetPressureNetworkParts is taken.
                        TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart f = viewModel.SelectedTabIndex == TELBEZO.CIM.PipePlanner.Enums.PressureNetworkWorkSheet.PressurePipe ? System.Linq.Enumerable.FirstOrDefault<TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart>((System.Collections.Generic.IEnumerable<TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart>)viewModel.GetPressureNetworkParts(), new System.Func<TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart, bool>(e.MatchesPressurePipe)) : viewModel.SelectedTabIndex == TELBEZO.CIM.PipePlanner.Enums.PressureNetworkWorkSheet.PressureFitting ? System.Linq.Enumerable.FirstOrDefault<TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart>((System.Collections.Generic.IEnumerable<TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart>)viewModel.GetPressureNetworkParts(), new System.Func<TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart, bool>(e.MatchesPressureFitting)) : System.Linq.Enumerable.FirstOrDefault<TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart>((System.Collections.Generic.IEnumerable<TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart>)viewModel.GetPressureNetworkParts(), new System.Func<TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart, bool>(e.MatchesPressureAppurtenance));
                        if (f != null) {
                            // Writes the part to row a of the active worksheet, with null and
                            // false as the last two arguments.
                            viewModel.WritePartToWorksheet(viewModel.GetActiveWorksheet(), a, f, null, false);
                            a++;
                        }
                    }
                }
            }
        }
        private sealed partial class PartTypeFilter {
            public long partId;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesPressurePipe(TELBEZO.CIM.PipePlanner.Classes.PressureNetworkPart p) {
                // Items of type Both also match here, so parts shared by both types are written on
                // the pipe sheet as well.
                return p.NetworkPartId == partId && (p.Type == TELBEZO.CIM.PipePlanner.Enums.NetworkType.Both || p.Type == TELBEZO.CIM.PipePlanner.Enums.NetworkType.PressurePipe);
            }
        }
    }
}
