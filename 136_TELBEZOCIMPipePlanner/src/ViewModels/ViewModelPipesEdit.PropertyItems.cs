/*
 * Builds and maintains the property list shown by the pipe edit view model. LoadPropertyItems
 * fills PropertyItemList from GetPropertyItems according to the selected workbook tab, gives each
 * item a value getter backed by the attribute store, and adds group expander states in name order.
 * AddCalculatedAttributes and AddPipeInOutAttributes expand marker items in a caller-owned list
 * into concrete dynamic attributes, registering each new PartAttribute in GetPartAttributes so
 * later Max-based id lookups see it. AddEditablePropertyItems copies items into the editable list,
 * and the GetNew helpers derive ids and names that avoid ones already in use there or among the
 * selected parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using SpreadsheetGear;
using TELBEZO.Util.LoggingTools;
using System.Collections.ObjectModel;
using System.Windows;
using System.ComponentModel;
using TELBEZO.Util.DebugTools;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using TELBEZO.Products.Data;
using SpreadsheetGear.Data;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Rebuilds PropertyItemList for the current tab. When no expander states are passed, a new
        /// list is seeded with one collapsed entry per Pipe/Part item already shown; this method
        /// only extends that list and never applies it to items. With at least one non-null
        /// network, only dynamic attributes are shown and each gets a GetValue delegate; with none,
        /// the tab is chosen from feature types. ApplyTabSelection runs at the end on both paths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadPropertyItems(List<PropertyGroupExpanderState> groupExpanderStates = null)
        {
            // Created on first use so the Clear and Add calls below never meet a null collection.
            if (PropertyItemList == null)
            {
                PropertyItemList = new ObservableCollection<PropertyItem>();
            }

            if (groupExpanderStates == null)
            {
                // Seeds from the items as they were before this reload, so groups visible earlier
                // start out collapsed.
                groupExpanderStates = new List<PropertyGroupExpanderState>();
                (from g in this.PropertyItemList
                 where g.Type == NetworkType.Pipe
                 where g.FeatureType == FeatureType.Part
                 select g).ToList<PropertyItem>().ForEach(delegate (PropertyItem PI)
                 {
                     groupExpanderStates.Add(new PropertyGroupExpanderState
                     {
                         GroupName = PI.Name,
                         IsExpanded = false,
                         ItemType = PI.FeatureType.ToString()
                     });
                 });
            }
            // Group names are cleared before refilling so repeated loads do not add duplicates.
            this.GetGroupNames().Clear();
            List<PropertyItem> propertyItemList = new List<PropertyItem>();
            // All, Structure and Pipe copy the same items and groups and differ only in order. Any
            // other tab takes the list GetPropertyItems returns and leaves group names empty.
            switch (this.SelectedTabIndex)
            {
                case WorkbookSheet.All:
                    this.GetPropertyItems().ForEach(delegate (PropertyItem p)
                    {
                        propertyItemList.Add(p);
                    });
                    this.GetExpandableGroups().ForEach(delegate (ExpandableGroupName e)
                    {
                        this.GetGroupNames().Add(e);
                    });
                    break;
                case WorkbookSheet.Structure:
                    this.GetExpandableGroups().ForEach(delegate (ExpandableGroupName e)
                    {
                        this.GetGroupNames().Add(e);
                    });
                    this.GetPropertyItems().ForEach(delegate (PropertyItem p)
                    {
                        propertyItemList.Add(p);
                    });
                    break;
                case WorkbookSheet.Pipe:
                    this.GetExpandableGroups().ForEach(delegate (ExpandableGroupName e)
                    {
                        this.GetGroupNames().Add(e);
                    });
                    this.GetPropertyItems().ForEach(delegate (PropertyItem p)
                    {
                        propertyItemList.Add(p);
                    });
                    break;
                default:
                    propertyItemList = this.GetPropertyItems();
                    break;
            }
            // True when at least one network entry is non-null; null entries are not counted.
            bool flag2 = this.PipeNetworks.Where((PipeNetwork x) => x != null).Count<PipeNetwork>() > 0;
            if (flag2)
            {
                propertyItemList.ForEach(delegate (PropertyItem f)
                {
                    // The getter ignores its type argument. It asks the attribute store for
                    // part-class values of the named attribute across the selected parts and the
                    // given ids, flattens them, drops nulls and passes the distinct strings to
                    // ComaJoin with "<multiple values>".
                    f.GetValue = delegate (string name, FeatureType type, IList<object> ids)
                    {
                        return (from l in this.GetAttributeStore().GetValuesByIds(AttributeClassType.Part, name, GetSelectedParts(), ids)
                                from z in l.Value
                                where z != null
                                select z.ToString()).Distinct<string>().ComaJoin("<multiple values>", false);
                    };
                });
                // Only items flagged IsDynamicAttribute reach the visible list; the others still
                // receive a getter but are not shown.
                this.PropertyItemList.Clear();
                (from p in propertyItemList
                 where p.IsDynamicAttribute
                 select p).ToList<PropertyItem>().ForEach(delegate (PropertyItem p)
                 {
                     this.PropertyItemList.Add(p);
                 });
                if (groupExpanderStates != null)
                {
                    (from g in this.PropertyItemList.ToList<PropertyItem>()
                     select g).ToList<PropertyItem>().ForEach(delegate (PropertyItem g)
                     {
                         // States are matched by exact, case-sensitive group name.
                         int num = groupExpanderStates.FindIndex((PropertyGroupExpanderState pgs) => pgs.GroupName == g.Name);
                         if (num < 0 && g.Type == NetworkType.Pipe && g.FeatureType == FeatureType.Part)
                         {
                             PropertyGroupExpanderState item = new PropertyGroupExpanderState
                             {
                                 GroupName = g.Name,
                                 IsExpanded = false,
                                 ItemType = g.FeatureType.ToString()
                             };
                             // A new state goes before the first existing state whose upper-cased
                             // name sorts after the item's, which keeps a sorted list sorted. With
                             // states Alpha and Gamma and new name beta, GAMMA sorts after BETA,
                             // giving index 1 and the order Alpha, beta, Gamma. When nothing sorts
                             // after it, FindIndex returns -1 and the state is appended.
                             int insertIndex = groupExpanderStates.FindIndex((PropertyGroupExpanderState pg) => pg.GroupName.ToUpper().CompareTo(g.Name.ToUpper()) > 0);
                             groupExpanderStates.Insert(insertIndex < 0 ? groupExpanderStates.Count : insertIndex, item);
                         }
                     });
                }
            }
            else
            {
                bool flag3 = this.PipeNetworks.Where((PipeNetwork x) => x != null).Count<PipeNetwork>() == 0;
                if (flag3)
                {
                    // Counts the dynamic items whose FeatureType is Pipe and compares that count
                    // with the size of the whole PropertyItemList, non-dynamic items included;
                    // equality selects Structure. Example: three items, all dynamic and all Pipe,
                    // gives 3 == 3 and Structure. An empty list gives 0 == 0 and also Structure.
                    bool flag4 = (from l in (from a in this.PropertyItemList
                                             where a.IsDynamicAttribute
                                             select a).ToList<PropertyItem>()
                                  select l.FeatureType != FeatureType.Pipe).ToList<bool>().Count((bool f) => f == false) == this.PropertyItemList.Count;
                    bool flag5 = flag4;
                    if (flag5)
                    {
                        this.SelectedTabIndex = WorkbookSheet.Structure;
                    }
                    else
                    {
                        this.SelectedTabIndex = WorkbookSheet.All;
                    }
                    // Same test on the group names using GroupType. Because it assigns
                    // SelectedTabIndex again, this result is the one ApplyTabSelection receives.
                    // No groups gives 0 == 0 and Structure.
                    bool flag6 = (from l in (from a in this.GetGroupNames().ToList<ExpandableGroupName>()
                                             where a.IsDynamicAttribute
                                             select a).ToList<ExpandableGroupName>()
                                  select l.GroupType != FeatureType.Pipe).ToList<bool>().Count((bool f) => f == false) == this.GetGroupNames().Count;
                    bool flag7 = flag6;
                    if (flag7)
                    {
                        this.SelectedTabIndex = WorkbookSheet.Structure;
                    }
                    else
                    {
                        this.SelectedTabIndex = WorkbookSheet.All;
                    }
                }
            }
            // Applies whichever tab is selected now, including one chosen just above.
            this.ApplyTabSelection(this.SelectedTabIndex);
        }

        /// <summary>
        /// Scans row 0 across the number of columns the used range reports, starting at column 0.
        /// Each cell's text is upper-cased and compared with the upper-cased columnName, and the
        /// first match is returned, or null when none matches. Empty cells never match, because
        /// their null value is not equal to any string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IRange FindHeaderCell(IWorksheet worksheet, string columnName)
        {
            for (int i = 0; i < worksheet.UsedRange.ColumnCount; i++)
            {
                bool flag = worksheet.Cells[0, i].Value?.ToString().ToUpper() == columnName.ToUpper();
                if (flag)
                {
                    return worksheet.Cells[0, i];
                }
            }
            return null;
        }

        /// <summary>
        /// Works on a copy of the display name. When the group name, normalised by
        /// GetForMatchValue, contains the normalised Rules group name, the text goes through
        /// RemoveRuleWord and then AddRuleWord. Items in other groups keep their name unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDisplayName(PropertyItem propertyItem)
        {
            string value = string.Copy(propertyItem.DisplayName);
            bool flag = propertyItem.Group.ToString().GetForMatchValue().Contains(AttributeGroup.Rules.ToString().GetForMatchValue());
            if (flag)
            {
                value = value.RemoveRuleWord().AddRuleWord();
            }
            return value;
        }

        /// <summary>
        /// Acts only when the list holds an item named IsTextExist. That item is removed first and
        /// then replaced by read-only calculated attributes for the selected Part-type parts.
        /// Returns true only when items were added. It returns false when there is no such item, no
        /// Part is selected, no attributes are calculated, or the user declines. The list is
        /// changed in place, so the removal stays even when false is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool AddCalculatedAttributes(ref List<PropertyItem> propertyItems)
        {
            bool flag = propertyItems.Where((PropertyItem r) => r.Name == "IsTextExist").FirstOrDefault<PropertyItem>() == null;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                propertyItems.RemoveAll((PropertyItem x) => x.Name == "IsTextExist");
                // With no selected Part a message is shown and nothing is added.
                bool flag2 = this.GetSelectedParts().Where((PipeNetworkPart PipeOne) => PipeOne.FeatureType == FeatureType.Part).Count<PipeNetworkPart>() <= 0;
                if (flag2)
                {
                    MessageHandler.ShowMessage("fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10130)", MessageBoxIcon.Asterisk);
                    result = false;
                }
                else
                {
                    // The highest existing attribute id is passed as the base for new ids. Max
                    // throws on an empty sequence, so GetPartAttributes must hold at least one
                    // entry.
                    List<PartAttribute> calculatedAttributes = PartAttribute.GetCalculatedAttributes(this.GetSelectedParts(), this.GetAttributeContext(), this.GetPartAttributes().Max((PartAttribute a) => a.Id), this.GetPartAttributes());
                    bool flag3 = calculatedAttributes.Count == 0;
                    if (flag3)
                    {
                        result = false;
                    }
                    else
                    {
                        // Above 100 attributes the user must confirm. Declining returns false with
                        // the IsTextExist item already removed.
                        bool flag4 = calculatedAttributes.Count > 100;
                        if (flag4)
                        {
                            bool flag5 = !MessageHandler.ShowConfirmation("fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10244)" + calculatedAttributes.Count.ToString() + "fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10306)", MessageBoxIcon.Asterisk);
                            if (flag5)
                            {
                                return false;
                            }
                        }
                        // Clears IsDynamicAttribute on every existing item. LoadPropertyItems
                        // shows only dynamic items, so these items drop out of view there.
                        this.GetPropertyItems().ForEach(delegate (PropertyItem p)
                        {
                            p.IsDynamicAttribute = false;
                        });
                        foreach (PartAttribute partAttribute in calculatedAttributes)
                        {
                            PropertyItem item = new PropertyItem
                            {
                                Name = partAttribute.Name,
                                DisplayName = partAttribute.DisplayName,
                                Id = partAttribute.Id,
                                Type = partAttribute.NetworkType,
                                Group = new ExpandableGroupName
                                {
                                    Name = AttributeGroup.Calculated_Fields.ReplaceUnderScoreToBlank()
                                },
                                DataType = partAttribute.DataType,
                                IsReadOnly = true,
                                StartRange = partAttribute.StartRange,
                                EndRange = partAttribute.EndRange,
                                IsDynamicAttribute = true
                            };
                            // Registers each attribute in the shared list that the Max-based id
                            // helpers read later.
                            this.GetPartAttributes().Add(partAttribute);
                            propertyItems.Add(item);
                        }
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Finds items whose names contain either of two markers, matched by ContainsAny with true
        /// as first argument. When Part-type parts are selected, each match is replaced by the
        /// attributes GetPipeInOutAttributes builds for it, inserted at its position. Without such
        /// parts the matches are removed and a message is shown. Returns true only on the
        /// replacement path, even when no attributes were produced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool AddPipeInOutAttributes(ref List<PropertyItem> propertyItems)
        {
            bool result;
            List<PropertyItem> list = propertyItems.Where((PropertyItem a) => a.Name.ContainsAny(true, new string[]
            {
                "fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10720)",
                "fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10732)"
            })).ToList<PropertyItem>();
            bool flag = list.Count<PropertyItem>() > 0;
            if (flag)
            {
                bool flag2 = this.GetSelectedParts().Where((PipeNetworkPart PipeOneToGrade) => PipeOneToGrade.FeatureType == FeatureType.Part).Count<PipeNetworkPart>() > 0;
                if (flag2)
                {
                    foreach (PropertyItem PropertyItemIn in list)
                    {
                        // Looks up a part attribute by handle value and the marker item's id. If
                        // none is found, pa is null: the new attributes then get null value
                        // delegates and no handle item is hidden.
                        PartAttribute pa = this.GetPartAttributes().FirstOrDefault((PartAttribute l) => l.HandleValue == "fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10744)" && l.Id == PropertyItemIn.Id);
                        // Pipe_Out is chosen when the item's group text contains the
                        // blank-separated Pipe_Out name, otherwise Pipe_In. Max again requires a
                        // non-empty attribute list.
                        List<PartAttribute> pipeInOutAttributes = PartAttribute.GetPipeInOutAttributes(this.GetSelectedParts(), this.GetAttributeContext(), this.GetPartAttributes().Max((PartAttribute a) => a.Id), PropertyItemIn.Name, (PropertyItemIn.Group.ToString().Contains(Extensions.ReplaceUnderScoreToBlank(AttributeGroup.Pipe_Out)) ? AttributeGroup.Pipe_Out : AttributeGroup.Pipe_In), pa);
                        bool flag3 = pipeInOutAttributes != null && pipeInOutAttributes.Count<PartAttribute>() > 0;
                        if (flag3)
                        {
                            foreach (PartAttribute PipeInOutPartAttribute in pipeInOutAttributes)
                            {
                                PropertyItem item = new PropertyItem
                                {
                                    Name = PipeInOutPartAttribute.Name.RemoveStructureWord(),
                                    DisplayName = PipeInOutPartAttribute.DisplayName,
                                    Id = PipeInOutPartAttribute.Id,
                                    Type = PipeInOutPartAttribute.NetworkType,
                                    Group = PropertyItemIn.Group,
                                    DataType = PipeInOutPartAttribute.DataType,
                                    IsDynamicAttribute = true,
                                    IsReadOnly = PropertyItemIn.IsReadOnly
                                };
                                // The new attribute shares pa's getter and setter delegates, so
                                // its reads and writes go through them.
                                PipeInOutPartAttribute.GetValuePipeInOut = ((pa != null) ? pa.GetValuePipeInOut : null);
                                PipeInOutPartAttribute.SetValuePipeInOut = ((pa != null) ? pa.SetValuePipeInOut : null);
                                this.GetPartAttributes().Add(PipeInOutPartAttribute);
                                // Each insert uses the marker item's current index, which moves
                                // forward by one after each insert, so new items land before it in
                                // their original order. Inserting A and then B before P at index 2
                                // gives A, B, P.
                                int index = propertyItems.IndexOf(PropertyItemIn);
                                propertyItems.Insert(index, item);
                            }
                            // After expansion, the dynamic item whose name is a fixed prefix plus
                            // pa's handle value is hidden.
                            PropertyItem HandlePropertyItem = this.GetPropertyItems().FirstOrDefault((PropertyItem p) => pa != null && p != null && p.Name == "fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10800)" + pa.HandleValue && p.IsDynamicAttribute);
                            bool flag5 = HandlePropertyItem != null;
                            if (flag5)
                            {
                                HandlePropertyItem.IsVisible = false;
                            }
                        }
                        // The marker item is removed whether or not anything replaced it. The loop
                        // runs over the separate filtered list, so this removal does not disturb
                        // it.
                        propertyItems.Remove(PropertyItemIn);
                    }
                    result = true;
                }
                else
                {
                    // Uses the same two markers as the search above.
                    propertyItems.RemoveAll((PropertyItem f) => f.Name.ContainsAny(true, new string[]
                    {
                        "fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10720)",
                        "fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10732)"
                    }));
                    MessageHandler.ShowMessage("fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10684)", MessageBoxIcon.Asterisk);
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Copies each item into the editable list unless one with the same name is already there.
        /// Repeats within the input are skipped too, because the list grows as the loop runs. The
        /// copy takes its label from GetDisplayName and keeps range and read-only settings;
        /// IsDynamicAttribute and value delegates are not copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddEditablePropertyItems(List<PropertyItem> propertyItems)
        {
            using (List<PropertyItem>.Enumerator enumerator = propertyItems.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PropertyItem propertyItemIn = enumerator.Current;
                    bool flag = !this.GetEditablePropertyItems().Any((PropertyItem existing) => existing.Name == propertyItemIn.Name);
                    if (flag)
                    {
                        PropertyItem item = new PropertyItem
                        {
                            Name = propertyItemIn.Name,
                            DisplayName = this.GetDisplayName(propertyItemIn),
                            Id = propertyItemIn.Id,
                            Type = propertyItemIn.Type,
                            Group = propertyItemIn.Group,
                            DataType = propertyItemIn.DataType,
                            StartRange = propertyItemIn.StartRange,
                            EndRange = propertyItemIn.EndRange,
                            IsReadOnly = propertyItemIn.IsReadOnly
                        };
                        // Items of type Both, Structure and None each get their own suffix
                        // appended to the group name, but only when the group text lacks that
                        // type's marker. Pipe-type items are left unchanged.
                        bool flag2 = item.Type == NetworkType.Both && !item.Group.ToString().Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10824));
                        if (flag2)
                        {
                            item.Group.Name = item.Group.Name + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10840);
                        }
                        else
                        {
                            bool flag3 = item.Type == NetworkType.Structure && !item.Group.ToString().Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10858));
                            if (flag3)
                            {
                                item.Group.Name = item.Group.Name + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10884);
                            }
                            else
                            {
                                bool flag4 = item.Type == NetworkType.None && !item.Group.ToString().Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10912));
                                if (flag4)
                                {
                                    item.Group.Name = item.Group.Name + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10928);
                                }
                            }
                        }
                        this.GetEditablePropertyItems().Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Starts one above the highest part attribute id and steps up until no editable item uses
        /// the value. Example: a maximum of 41, with editable ids 42 and 43, yields 44. An empty
        /// attribute list makes Max throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetNewAttributeId()
        {
            int newId = this.GetPartAttributes().Max((PartAttribute a) => a.Id) + 1;
            while (this.GetEditablePropertyItems().Any((PropertyItem item) => item.Id == newId))
            {
                int newId2 = newId;
                newId = newId2 + 1;
            }
            return newId;
        }

        /// <summary>
        /// Returns the first string when no editable item name contains it. Otherwise, for each
        /// name containing the second string, the number of split pieces minus one gives that
        /// character's occurrence count. The highest count plus one is appended to that string.
        /// Example: if the highest count is 2, the result is the string followed by 3.
        /// Convert.ToChar needs that string to be exactly one character. If no name contains it,
        /// Max has no elements and throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetNewAttributeName()
        {
            bool flag = !this.GetEditablePropertyItems().Any((PropertyItem item) => item.Name.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10946)));
            string result;
            if (flag)
            {
                result = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10946);
            }
            else
            {
                int num = this.GetEditablePropertyItems().Where((PropertyItem item) => item.Name.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10954))).Select(delegate (PropertyItem item)
                {
                    string[] array = item.Name.Split(new char[]
                    {
                        Convert.ToChar(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10954))
                    });
                    return array.Count<string>() - 1;
                }).Max();
                num += 1;
                result = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10954) + num.ToString();
            }
            return result;
        }

        /// <summary>
        /// Starts one above the highest id among all parts. Max skips null ids, and an empty or
        /// all-null set gives null, which GetValueOrDefault turns into 0, so the first id is then
        /// 1. The loop then steps past any id a selected part already uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long GetNewPartId()
        {
            long newId = this.GetAllParts().Max((PipeNetworkPart PipeNetworkPartOne) => PipeNetworkPartOne.Id).GetValueOrDefault() + 1L;
            while (this.GetSelectedParts().Any((PipeNetworkPart pipeNetworkPartOne) => pipeNetworkPartOne.Id == newId))
            {
                long newId2 = newId;
                newId = newId2 + 1L;
            }
            return newId;
        }
    }
}
