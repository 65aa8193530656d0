/*
 * Expands catchment property rows into one row per catchment attribute built from the structures
 * already in the workbook, and adds helpers for network and sheet lists, help launch and tab
 * filtering. The expansion edits the caller's property list in place, appends the new attributes
 * to PartAttributes and hides the original row in PropertyItemListAll, so the three collections
 * must be changed together.
 */
using Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Helpers;
using TELBEZO.CIM.PipePlanner.Windows;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Products.Data.Types;
using TELBEZO.Util.DebugTools;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        #region Functions
        
        /// <summary>
        /// Replaces each catchment row in the caller's list with the rows generated for it; if the
        /// workbook has no structure, all catchment rows are dropped and the user is told why.
        /// </summary>
        private void AddItemToTempPropertyListCatchment(ref List<PropertyItem> propertyItems)
        {
            // Group is matched by substring, so any group whose name contains the catchment
            // group's name is taken; this snapshot is looped over while propertyItems itself is
            // edited.
            var catchmentPropertyItems = propertyItems.Where(x => x.Group.ToString().Contains(AttributeGroup.Catchment.ToString())).ToList();
            if (catchmentPropertyItems.Count() > 0)
            {            
                if (PipeNetworkPartsAddedToWorkbook.Where(x => x.Type == NetworkType.Structure).Count() > 0)
                {
                    foreach (var property in catchmentPropertyItems)
                    {
                        // Matches by name and by group with the structure word removed; may be
                        // null, which the null-conditional copies below tolerate.
                        var partAttribute = PartAttributes.Where(x => x.Name == property.Name && x.AttributeGroup.ToString().Trim() == property.Group.ToString().RemoveStructureWord().Trim()).FirstOrDefault();
                        // PartAttributes must hold at least one item here, because Max throws on
                        // an empty sequence; the current highest Id is handed to the generator.
                        var attributes = PartAttribute.GetCatchmentAttributes(PipeNetworkPartsAddedToWorkbook, DwgDocument, PartAttributes.Max(x => x.Id), partAttribute, UserSettings.Default.CatchmentPropSettings);
                        if (attributes != null && attributes.Count() > 0)
                        {
                            foreach (var attribute in attributes)
                            {
                                var newPropertyItem = new PropertyItem
                                {
                                    Name = attribute.Name.RemoveStructureWord(),
                                    DisplayName = attribute.DisplayName,
                                    Id = attribute.Id,
                                    Type = attribute.NetworkType,
                                    Group = property.Group,
                                    IsDynamicAttribute = true,
                                    DataType = attribute.DataType,
                                    IsReadOnly = property.IsReadOnly
                                };

                                // New attributes reuse the template's catchment getter and setter,
                                // or get null when no template matched.
                                attribute.GetCatchmentValue = partAttribute?.GetCatchmentValue;
                                attribute.SetCatchmentValue = partAttribute?.SetCatchmentValue;

                                PartAttributes.Add(attribute);

                                // Each insert goes at the original row's current index, pushing it
                                // down, so attributes A and B placed before a row at index 3 end
                                // up at 3 and 4 in order.
                                propertyItems.Insert(propertyItems.IndexOf(property), newPropertyItem);
                            }

                            var propertyItemToHide = PropertyItemListAll.FirstOrDefault(s => s.Id == property.Id);
                            if (propertyItemToHide != null)
                            {
                                propertyItemToHide.IsVisible = false;
                            }

                            // The original row is removed whether or not attributes were found, so
                            // an empty result simply deletes it.
                            propertyItems.Remove(property);
                        }
                        else
                        {
                            propertyItems.Remove(property);
                        }
                    }
                }
                else
                {
                    propertyItems.RemoveAll(x => catchmentPropertyItems.Contains(x));
                    MessageHandler.ShowMessage("Please add at least one structure to use catchment properties", MessageBoxIcon.Information);
                }
            }


        }
        private void Add(NetworkInfo x)
        {
            PipeNetworks.Add(x);
        }
        private void Add(string x)
        {
            SheetNames.Add(x);
        }
        private void LaunchHelp(object arg1, ExecutedRoutedEventArgs arg2)
        {
            Help(null);
        }
        /// <summary>
        /// Shows a part only when the selected tab is its own type's sheet or the All sheet.
        /// </summary>
        private bool Filter(PipeNetworkPart rp)
        {
            return SelectedTabIndex == WorkbookSheet.Structure && rp.Type == NetworkType.Structure ||
                SelectedTabIndex == WorkbookSheet.Pipe && rp.Type == NetworkType.Pipe ||
                SelectedTabIndex == WorkbookSheet.All;
        }
        #endregion
    }
}
