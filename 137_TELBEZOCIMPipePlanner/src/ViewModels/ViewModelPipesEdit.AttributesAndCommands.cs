/*
 * Builds the attribute ordering for each workbook tab and the catchment attribute rows for the
 * pipe-network edit view model. It also forwards routed UI command events to the view model's
 * command methods. getAttributesFromJson reads the attribute list for the current pipe network
 * from the workbook and writes name orders into the shared PropertyOrder dictionary, keyed by
 * workbook sheet. AddCatchmentAttributes expands each catchment property into the per-catchment
 * attributes produced by PartAttribute, registers them in PartAttributes and puts them into the
 * caller's list in place of the original property. The remaining members are small helpers and
 * event handlers that delegate to other parts of this partial class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.AutoCAD.Wpf;
using TELBEZO.C3D.Shared.Commands;
using TELBEZO.C3D.Shared.EqualSPX.Engine;
using TELBEZO.C3D.Shared.Commands.HelperClasses;
using TELBEZO.C3D.Shared.Commands.HelperClasses.Civil.Pipes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.C3D.Shared.History;
using TELBEZO.C3D.Shared.Properties;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CAD.HydraulicsAndStructures.Models;
using TELBEZO.CAD.HydraulicsAndStructures.Models.Database;
using TELBEZO.CAD.ViewModels.PropertyInspector;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Classes.Commands;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.Wpf.Selection.Classes;
using Excel = SpreadsheetGear;
using SpreadsheetGear;
using Comparer = TELBEZO.CIM.PipePlanner.Extension.Comparer;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Fills PropertyOrder from the workbook's attributes. The currently selected tab always
        /// gets its order replaced, while the other two tabs are only seeded when their entry is
        /// missing or holds an empty list, so any existing non-empty order on them is kept.
        /// </summary>
        private void getAttributesFromJson()
        {
            // Without a workbook there is nothing to read, and PropertyOrder is left unchanged.
            if (WorkBook == null) return;
            var jsonAttributes = WorkBook.GetAttributesFromJson(PipeNetwork);

            // On the All tab, All receives every attribute name, while Structure and Pipe receive
            // only the names whose SubGroup matches their own sheet.
            if (SelectedTabIndex == WorkbookSheet.All)
            {
                if (PropertyOrder.ContainsKey(WorkbookSheet.All))
                    PropertyOrder[SelectedTabIndex] = jsonAttributes.Select(x => x.Name).ToList();
                else PropertyOrder.Add(SelectedTabIndex, jsonAttributes.Select(x => x.Name).ToList());


                if (!PropertyOrder.ContainsKey(WorkbookSheet.Structure))
                {
                    PropertyOrder.Add(WorkbookSheet.Structure,
                        jsonAttributes.Where(x => x.SubGroup == WorkbookSheet.Structure)
                            .Select(p => p.Name).ToList());
                }
                else if (PropertyOrder[WorkbookSheet.Structure].Count == 0)
                {
                    PropertyOrder[WorkbookSheet.Structure] =
                        jsonAttributes.Where(x => x.SubGroup == WorkbookSheet.Structure)
                            .Select(p => p.Name).ToList();
                }

                if (!PropertyOrder.ContainsKey(WorkbookSheet.Pipe))
                {
                    PropertyOrder.Add(WorkbookSheet.Pipe,
                        jsonAttributes.Where(x => x.SubGroup == WorkbookSheet.Pipe)
                            .Select(p => p.Name).ToList());
                }
                else if (PropertyOrder[WorkbookSheet.Pipe].Count == 0)
                {
                    PropertyOrder[WorkbookSheet.Pipe] =
                        jsonAttributes.Where(x => x.SubGroup == WorkbookSheet.Pipe)
                            .Select(p => p.Name).ToList();
                }
            }

            // On the Structure tab, Structure itself receives the full, unfiltered name list, All
            // is seeded with the full list, and Pipe is seeded with the Pipe subgroup names.
            if (SelectedTabIndex == WorkbookSheet.Structure)
            {
                if (PropertyOrder.ContainsKey(SelectedTabIndex))
                    PropertyOrder[SelectedTabIndex] = jsonAttributes.Select(x => x.Name).ToList();
                else PropertyOrder.Add(SelectedTabIndex, jsonAttributes.Select(x => x.Name).ToList());

                if (!PropertyOrder.ContainsKey(WorkbookSheet.All))
                {
                    PropertyOrder.Add(WorkbookSheet.All,
                        jsonAttributes.Select(x => x.Name).ToList());
                }
                else if (PropertyOrder[WorkbookSheet.All].Count == 0)
                {
                    PropertyOrder[WorkbookSheet.All] =
                        jsonAttributes.Select(p => p.Name).ToList();
                }

                if (!PropertyOrder.ContainsKey(WorkbookSheet.Pipe))
                {
                    PropertyOrder.Add(WorkbookSheet.Pipe,
                        jsonAttributes.Where(x => x.SubGroup == WorkbookSheet.Pipe)
                            .Select(p => p.Name).ToList());
                }
                else if (PropertyOrder[WorkbookSheet.Pipe].Count == 0)
                {
                    PropertyOrder[WorkbookSheet.Pipe] =
                        jsonAttributes.Where(x => x.SubGroup == WorkbookSheet.Pipe)
                            .Select(p => p.Name).ToList();
                }
            }

            // The Pipe tab mirrors the Structure case: Pipe takes the full list, All is seeded
            // with the full list, and Structure is seeded with the Structure subgroup names.
            if (SelectedTabIndex == WorkbookSheet.Pipe)
            {
                if (PropertyOrder.ContainsKey(SelectedTabIndex))
                    PropertyOrder[SelectedTabIndex] = jsonAttributes.Select(x => x.Name).ToList();
                else PropertyOrder.Add(SelectedTabIndex, jsonAttributes.Select(x => x.Name).ToList());

                if (!PropertyOrder.ContainsKey(WorkbookSheet.All))
                {
                    PropertyOrder.Add(WorkbookSheet.All,
                        jsonAttributes.Select(x => x.Name).ToList());
                }
                else if (PropertyOrder[WorkbookSheet.All].Count == 0)
                {
                    PropertyOrder[WorkbookSheet.All] =
                        jsonAttributes.Select(p => p.Name).ToList();
                }

                if (!PropertyOrder.ContainsKey(WorkbookSheet.Structure))
                {
                    PropertyOrder.Add(WorkbookSheet.Structure,
                        jsonAttributes.Where(x => x.SubGroup == WorkbookSheet.Structure)
                            .Select(p => p.Name).ToList());
                    // This return only skips the empty-list check below, which could not apply to
                    // a list that was just added.
                    return;
                }

                if (PropertyOrder[WorkbookSheet.Structure].Count == 0)
                {
                    PropertyOrder[WorkbookSheet.Structure] =
                        jsonAttributes.Where(x => x.SubGroup == WorkbookSheet.Structure)
                            .Select(p => p.Name).ToList();
                }
            }
        }


        /// <summary>
        /// Method to load catchment properties separately based on user settings.
        /// </summary>
        private void AddCatchmentAttributes(ref List<PropertyItem> jsonAttributes)
        {
            // ToList takes a snapshot, so the loop below can insert into and remove from
            // jsonAttributes without breaking its own enumeration.
            var catchmentProps = jsonAttributes.Where(x => x.Type == NetworkType.Catchment).ToList();
            if (catchmentProps.Count() > 0)
            {
                // Catchment properties are expanded only when the network actually contains a
                // catchment part; otherwise the else branch drops them and reports an error.
                if (PartsInPipeNetwork.Where(x => x.Type == NetworkType.Catchment).Count() > 0)
                {
                    foreach (var property in catchmentProps)
                    {
                        // attribute is null when no PartAttribute has the same name, and then the
                        // generated attributes get null accessors below.
                        var attribute = PartAttributes.Where(x => x.Name == property.Name).FirstOrDefault();
                        // PartAttributes must hold at least one entry at this point, because Max
                        // over an empty sequence throws InvalidOperationException.
                        List<PartAttribute> catchmentAttributes =
                            (PartAttribute.GetCatchmentPropAttributes(PartsInPipeNetwork, Catchments,
                                PartAttributes.Max(x => x.Id), attribute, UserSettings.Default.CatchmentPropSettings));
                        if (catchmentAttributes != null && catchmentAttributes.Count() > 0)
                        {
                            foreach (PartAttribute catchmentAttribute in catchmentAttributes)
                            {
                                // The new row takes its name from GetMultipleValueText and
                                // inherits Group and IsReadOnly from the original property. It is
                                // marked as a dynamic attribute.
                                PropertyItem newCatchmentProp = new PropertyItem()
                                {
                                    Name = catchmentAttribute.Name.GetMultipleValueText(),
                                    DisplayName = catchmentAttribute.DisplayName,
                                    Id = catchmentAttribute.Id,
                                    Type = catchmentAttribute.NetworkType,
                                    Group = property.Group,
                                    IsDynamicAttribute = true,
                                    DataType = catchmentAttribute.DataType,
                                    IsReadOnly = property.IsReadOnly
                                };

                                // The generated attribute reuses the original attribute's getter
                                // and setter delegates, so it reads and writes values through the
                                // same accessors.
                                catchmentAttribute.GetCatchmentValue = attribute?.GetCatchmentValue;
                                catchmentAttribute.SetCatchmentValue = attribute?.SetCatchmentValue;
                                PartAttributes.Add(catchmentAttribute);


                                // Each insert goes at the original property's current index, which
                                // pushes the original down one place. Example: [A, C, D] with
                                // catchment C expanding to c1, c2 gives [A, c1, C, D], then [A,
                                // c1, c2, C, D], and after the removal below, [A, c1, c2, D].
                                jsonAttributes.Insert(jsonAttributes.IndexOf(property), newCatchmentProp);

                            }

                            // Hide original property
                            var originalProp = CatchmentProperties.FirstOrDefault(x => x.Name == property.Name);
                            // The original catchment property is hidden in CatchmentProperties
                            // once its per-catchment rows exist.
                            if (originalProp != null) originalProp.IsVisible = false;


                            jsonAttributes.Remove(property);
                        }
                        else
                        {
                            // When the expansion yields nothing, the property is still dropped, so
                            // it never appears as a single row.
                            jsonAttributes.Remove(property);

                        }
                    }
                }
                else
                {
                    // Every catchment property is removed from the list before the message is
                    // shown.
                    jsonAttributes.RemoveAll(x => catchmentProps.Contains(x));
                    MessageHandler.ShowMessage(Resources.PipeplannerError, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Appends to PipeNetworks, with no check for duplicates.
        /// </summary>
        private void AddNetworkInfo(NetworkInfo networkInfo)
        {
            PipeNetworks.Add(networkInfo);
        }

        private void AddSheetName(string sheetName)
        {
            SheetNames.Add(sheetName);
        }

        #region Commands


        /// <summary>
        /// Any command routed here opens help, passing null as the argument.
        /// </summary>
        private void NotImplementedCommand(object obj, ExecutedRoutedEventArgs e)
        {
            Help(null);
        }

        /// <summary>
        /// These handlers only adapt routed events to the command methods, passing sender and
        /// arguments through unchanged.
        /// </summary>
        private void commandExecuted(object sender, RoutedEventArgs e)
        {
            AddNetworkCommand(sender, e);
        }

        private void BranchcommandExecuted(object sender, RoutedEventArgs e)
        {
            BranchCommand(sender, e);
        }

        private void SubBranchcommandExecuted(object sender, RoutedEventArgs e)
        {
            SubBranchCommand(sender, e);
        }

        private void intilcommandExecuted(object sender, RoutedEventArgs e)
        {
            InitliseCommand(sender, e);
        }

        private void SaveToDBcommandExecuted(object sender, RoutedEventArgs e)
        {
            SaveToDatabaseCommand(sender, e);
        }

        private void LockLayersCommandExecuted(object sender, RoutedEventArgs e)
        {
            LockLayersCommand(sender, e);
        }

        private void UnlockLayersCommandExecuted(object sender, RoutedEventArgs e)
        {
            UnlockLayersCommand(sender, e);
        }

        private void MergeAllCommandExecuted(object sender, RoutedEventArgs e)
        {
            MergeAllCommand(sender, e);
        }

        private void SplitNetworkCommandExecuted(object sender, RoutedEventArgs e)
        {
            SplitNetworkCommand(sender, e);
        }

        private void HelpCommandExecuted(object sender, RoutedEventArgs e)
        {
            HelpCommand(sender, e);
        }

        private void StartEditCommandCommandExecuted(object sender, RoutedEventArgs e)
        {
            // WorkBook must be set here, since this handler does not check it for null the way
            // getAttributesFromJson does.
            WorkBook.BeginEdit();
        }
        #endregion

        /// <summary>
        /// True only for a Structure part when the network holds no Structure or Catchment part at
        /// all. Example: a structure checked against a network of only pipes gives true, while the
        /// same check against a network that includes any catchment gives false.
        /// </summary>
        bool IsStructureNotPresent(PipeNetworkPart p) => p.Type == NetworkType.Structure && !PartsInPipeNetwork.Any(x =>
                                                     x.Type == NetworkType.Structure ||
                                                     x.Type == NetworkType.Catchment);
    }
}
