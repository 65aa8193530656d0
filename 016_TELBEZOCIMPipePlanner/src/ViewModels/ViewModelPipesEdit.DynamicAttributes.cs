/*
 * Builds the calculated-attribute rows for the pipe-editing property grid and hands out fresh ids
 * and names for new attributes and parts. The two refresh methods take the caller's displayed list
 * by ref. They query attributes through the PartAttribute SQL helpers, register each one in
 * Globals.attributeDictionary and add matching rows to that list, while older rows in
 * PropertyItems are hidden rather than deleted. AttributeGroupIndentInfrastructureFilter copies
 * static attributes into PropertyItems, adding a group suffix for each network type. The id
 * helpers start just past the current maximum and step over ids already taken, so every attribute
 * registered here moves later ids forward.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Util.LoggingTools;
using System.Windows.Forms;
using TELBEZO.CIM.PipePlanner.Functions;


namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit:CivilMainViewModelBase
    {
        /// <summary>
        /// Returns true only when new rows were added. Without the station-to-station attribute
        /// among the displayed items it returns false and leaves the list untouched.
        /// </summary>
        private bool RefreshDynamicAttributes(ref List<PropertyItem> currentDisplayedPropertyItems)
        {

            var templateItem = currentDisplayedPropertyItems.Where(x => x.Name == Globals.StationToStationAttributeName).FirstOrDefault();
            if (templateItem == null)
            {
                return false;
            }
            // Old dynamic rows are dropped from the displayed list before the network check. A
            // false return from the check below therefore still leaves the list without them.
            currentDisplayedPropertyItems.RemoveAll(x => x.IsDynamicAttribute == true);
            // At least one current part must belong to a listed built-in network type or be user
            // created. Otherwise an information message is shown and nothing is queried.
            if (Globals.currentNetworkParts.Where(x => (x.NetworkPartName == AppValues.StructureNetworkName ||      //SVJ00483086 - All user created network types should have dynamic attributes
                                                          x.NetworkPartName == AppValues.PipeNetworkName ||
                                                          x.NetworkPartName == AppValues.GravityPipeNetworkName ||
                                                          x.NetworkPartName == AppValues.PressurePipeNetworkName ||
                                                          x.NetworkPartName == AppValues.TransitNetworkName ||
                                                          x.NetworkPartName == AppValues.ParcelNetworkName ||
                                                          x.NetworkPartName == AppValues.EasementNetworkName ||
                                                          x.UserCreated == true)).Count() <= 0)
            {
                MessageHandler.ShowMessage(Strings.NoAppropriateNetworksToRefresh, icon: MessageBoxIcon.Information);
                return false;
            }

            //SVJ00484159 - get the max Id of the displayed Dynamic Attributes
            List<PartAttribute> DPAList = PartAttribute.SQLGetDynamicAttributes(Globals.currentNetworkParts, Globals.studyFolderPath, Globals.attributeDictionary.Max(x => x.Id), Globals.attributeDictionary);
            if (DPAList.Count == 0)
            {
                return false;
            }
            // Only more than 100 results ask for confirmation: 150 prompts, 100 does not.
            // Cancelling returns false with nothing added.
            if (DPAList.Count > 100)
            {
                if (!MessageHandler.ShowCancelMessage(Strings.PipesTtooManyAssetsCountWarning + DPAList.Count.ToString() + Strings.PipesDoYouWantToContinue, icon: MessageBoxIcon.Information))
                { return false; }
            }


            // This runs only after the confirmation. Cancelling or an empty result therefore
            // leaves the previous dynamic rows visible.
            PropertyItems.Where(x => x.IsDynamicAttribute == true).ToList().ForEach(y => y.IsVisible = false);     //SVJ00538243 - Hide previous dynamic attributes; need to keep them around because they may be needed later

            foreach (PartAttribute dpa in DPAList)
            {
                // Every row made here goes into the Calculated_Fields group and is read-only,
                // whatever the source attribute says.
                PropertyItem propertyItem = new PropertyItem()
                {
                    Name = dpa.Name,
                    DisplayName = dpa.DisplayName,
                    Id = dpa.Id,
                    Type = dpa.NetworkType,
                    Group = new ExpandableGroupName() { Name = AttributeGroup.Calculated_Fields.ToExpandedString() },
                    DataType = dpa.DataType,
                    IsReadOnly = true,
                    StartRange = dpa.StartRange,
                    EndRange = dpa.EndRange,
                    IsDynamicAttribute = true
                };
                // Registering the attribute in attributeDictionary lets later Max-based id lookups
                // see its id.
                Globals.attributeDictionary.Add(dpa);
                currentDisplayedPropertyItems.Add(propertyItem);
            }
            return true;
        }

        /// <summary>
        /// Replaces each visible Pipe InOut placeholder in the displayed list with the attribute
        /// rows returned for it. Returns false when there is no visible placeholder, or when no
        /// plain, gravity or pressure pipe network is current.
        /// </summary>
        private bool RefreshPipeInOutDynamicAttributes(ref List<PropertyItem> currentDisplayedPropertyItems)
        {
            //Get list of Visible Pipe InOut Attributes
            List<PropertyItem> pipeInOutPropertyItems = currentDisplayedPropertyItems.Where(x => x.IsVisible == true && x.Name == AppValues.PipeInOutAttribute).ToList();
            if (pipeInOutPropertyItems.Count() > 0)
            {
                if (Globals.currentNetworkParts.Where(x => (x.NetworkPartName == AppValues.PipeNetworkName ||
                                                                x.NetworkPartName == AppValues.GravityPipeNetworkName ||
                                                                x.NetworkPartName == AppValues.PressurePipeNetworkName)).Count() > 0)
                {
                    foreach (PropertyItem pipeInOutpropertyItem in pipeInOutPropertyItems)
                    {
                        // Finds the source attribute by the placeholder's name. When it is absent,
                        // sTAttribute is null and the copied delegates below become null.
                        PartAttribute sTAttribute = Globals.attributeDictionary.Where(x => x.Name == pipeInOutpropertyItem.Name).FirstOrDefault();
                        // The maximum id is recomputed for each placeholder, so it includes ids
                        // registered for earlier placeholders. The group is Pipe_Out when the
                        // placeholder's group text contains the Pipe_Out name, and Pipe_In
                        // otherwise.
                        List<PartAttribute> pipeInOutDPAList = PartAttribute.SQLGetPipeInOutDynamicAttributes(Globals.currentNetworkParts, Globals.attributeDictionary.Max(x => x.Id), pipeInOutpropertyItem.Name, pipeInOutpropertyItem.Group.ToString().Contains(AttributeGroup.Pipe_Out.ToExpandedString()) ? AttributeGroup.Pipe_Out : AttributeGroup.Pipe_In, sTAttribute);
                        if (pipeInOutDPAList != null && pipeInOutDPAList.Count() > 0)
                        {
                            foreach (PartAttribute pipeInOutDPA in pipeInOutDPAList)
                            {
                                String attributeDisplayName = pipeInOutDPA.DisplayName;
                                string cloneAttributeName = pipeInOutDPA.Name.CloneAttributeName();   // add Clone modifier
                                // Each clone takes the placeholder's group and read-only flag,
                                // unlike the always read-only rows in RefreshDynamicAttributes.
                                PropertyItem propertyItem = new PropertyItem()
                                {
                                    Name = cloneAttributeName,
                                    DisplayName = attributeDisplayName,
                                    Id = pipeInOutDPA.Id,
                                    Type = pipeInOutDPA.NetworkType,
                                    Group = pipeInOutpropertyItem.Group,
                                    DataType = pipeInOutDPA.DataType,
                                    IsDynamicAttribute = true,
                                    IsReadOnly = pipeInOutpropertyItem.IsReadOnly
                                };
                                // Clones share the source attribute's pipe in/out getter and
                                // setter, so they read and write values the same way as the
                                // placeholder's attribute.
                                pipeInOutDPA.GetValuePipeInOut = sTAttribute?.GetValuePipeInOut;
                                pipeInOutDPA.SetValuePipeInOut = sTAttribute?.SetValuePipeInOut;
                                Globals.attributeDictionary.Add(pipeInOutDPA);
                                // Each clone is inserted at the placeholder's current index, so
                                // the clones keep their returned order ahead of it. With the
                                // placeholder at 4 and clones A and B, A goes to 4 and B to 5, and
                                // the placeholder moves to 6.
                                currentDisplayedPropertyItems.Insert(currentDisplayedPropertyItems.IndexOf(pipeInOutpropertyItem), propertyItem);
                            }
                            // The matching row in PropertyItems is hidden only when this
                            // placeholder produced clones.
                            PropertyItem visibleItem = PropertyItems.FirstOrDefault(p => p.Name == pipeInOutpropertyItem.Name);
                            if (visibleItem != null)
                            {
                                visibleItem.IsVisible = false;
                            }
                        }
                        // The placeholder leaves the displayed list even when no clones came back.
                        currentDisplayedPropertyItems.Remove(pipeInOutpropertyItem);
                    }
                }
                else
                {
                    // With no pipe network, every visible placeholder is dropped from the list
                    // before returning false.
                    currentDisplayedPropertyItems.RemoveAll(property => pipeInOutPropertyItems.Contains(property));
                    MessageHandler.ShowMessage(Strings.NoAppropriateNetworksToRefreshPipeInOut, icon: MessageBoxIcon.Information);
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a copy to PropertyItems for each item whose name is not there yet, so repeating the
        /// call with the same list adds nothing. Each copy gets an indented display name from
        /// AddIndentionForInfrastructureFilter.
        /// </summary>
        private void AttributeGroupIndentInfrastructureFilter(List<PropertyItem> list)
        {
            foreach (PropertyItem propertyItem in list)
            {
                //(SVJ00480748) - displaying some static attributes that previously weren't shown
                if (!PropertyItems.Any(x => x.Name == propertyItem.Name))
                {
                    PropertyItem newPropertyItem = new PropertyItem()
                    {
                        Name = propertyItem.Name,
                        DisplayName = AddIndentionForInfrastructureFilter(propertyItem),
                        Id = propertyItem.Id,
                        Type = propertyItem.Type,
                        Group = propertyItem.Group,
                        DataType = propertyItem.DataType,
                        StartRange = propertyItem.StartRange,
                        EndRange = propertyItem.EndRange,
                        IsReadOnly = propertyItem.IsReadOnly
                    };

                    // Appends a type-specific field name to the group name, but only when the
                    // group text lacks it. A Both item gets the gravity suffix unless its group
                    // already contains the pressure field name. Other types are left as they are.
                    switch (newPropertyItem.Type)
                    {
                        case NetworkType.Both:
                            if (!newPropertyItem.Group.ToString().Contains(AppValues.PressureFieldName))
                            {
                                newPropertyItem.Group.Name += AppValues.GravityFieldName;
                            }
                            break;
                        case NetworkType.Structure:
                            if (!newPropertyItem.Group.ToString().Contains(AppValues.StructuresAngleField))
                            {
                                newPropertyItem.Group.Name += AppValues.StructuresAngleField;
                            }
                            break;
                        case NetworkType.Pipe:
                            if (!newPropertyItem.Group.ToString().Contains(AppValues.PipeSizeFieldName))
                            {
                                newPropertyItem.Group.Name += AppValues.PipeSizeFieldName;
                            }
                            break;
                        default:
                            break;
                    }
                    PropertyItems.Add(newPropertyItem);
                }
            }
        }

        /// <summary>
        /// Starts one past the highest id in attributeDictionary and skips ids already used in
        /// PropertyItems. With a maximum of 40 and rows using 41 and 42, it returns 43.
        /// </summary>
        private int SetNewAttributeID()
        {
            int newId = Globals.attributeDictionary.Max(x => x.Id) + 1;
            while (PropertyItems.Any(x => x.Id == newId))
            {
                newId++;
            }
            return newId;
        }

        /// <summary>
        /// Every name in the Dynamic_Properties group must be the custom prefix followed by an
        /// integer, because Convert.ToInt32 parses what remains after the prefix is removed.
        /// </summary>
        private string GetNewDynamicIndex()
        {
            // With no Dynamic_Properties items yet, the prefix followed by "1" is returned.
            if (!PropertyItems.Any(x => x.Group.ToString() == AttributeGroup.Dynamic_Properties.ToExpandedString()))
            {
                return AppValues.CustomAttributeNamePrefix + "1";
            }
            // The next index is one above the largest existing index, so gaps are not reused. With
            // prefix1 and prefix3 present, the result is prefix4.
            int newIndex = PropertyItems.Where(x => x.Group.ToString() == AttributeGroup.Dynamic_Properties.ToExpandedString()).Select(m => Convert.ToInt32(m.Name.Replace(AppValues.CustomAttributeNamePrefix, ""))).Max() + 1;
            return AppValues.CustomAttributeNamePrefix + newIndex.ToString();
        }

        /// <summary>
        /// Starts one past the highest id in ResultingNetworkParts and skips ids already taken in
        /// currentNetworkParts. With a maximum of 10 and a current part using 11, it returns 12.
        /// </summary>
        private long SetNewPartId()
        {
            long newId = Globals.ResultingNetworkParts.Max(x => x.Id) + 1;
            while (Globals.currentNetworkParts.Any(x => x.Id == newId))
            {
                newId++;
            }
            return newId;
        }
    }
}
