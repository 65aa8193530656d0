/*
 * Helper members for the pipe-editing view model, used as predicates and as single-argument
 * callback targets. Two expression-bodied checks match rows and parts against the PipeNetworks
 * list. The numbered AddPartAttribute methods and AddPipeNetworkElement feed items into
 * AddAttribute and PipeNetworkElements. A nested collector records the name and expanded flag of
 * each property item's group.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using SpreadsheetGear;
using PipeNetwork = TELBEZO.CIM.PipePlanner.Classes.PipeNetwork;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {

        /// <summary>
        /// A row counts as known when its NetworkId is the literal 99999L or equals the
        /// PipeNetworkId of any entry in PipeNetworks; for example, NetworkId 7 is known only if
        /// some network has PipeNetworkId 7.
        /// </summary>
        private bool IsKnownNetworkRow(PipeNetworkRow row) => row.NetworkId == 99999L || PipeNetworks.Any(p => p.PipeNetworkId == row.NetworkId);

        /// <summary>
        /// Only networks with IsSelect set are considered, and the part's PipeNetworkId is compared
        /// with their ShortCutPipeNetworkId rather than their own PipeNetworkId; with no selected
        /// networks the result is false.
        /// </summary>
        private bool IsPartOfSelectedShortCutNetwork(PipeNetworkPart part) => PipeNetworks.Where(pipeNetwork => pipeNetwork.IsSelect).Any(pipeNetwork => pipeNetwork.ShortCutPipeNetworkId == part.PipeNetworkId);

        /// <summary>
        /// Each of the thirteen numbered methods passes its attribute unchanged to AddAttribute, so
        /// they differ only by name.
        /// </summary>
        private void AddPartAttribute01(PartAttribute attribute)
        {
            AddAttribute(attribute);
        }

        private void AddPartAttribute02(PartAttribute attribute)
        {
            AddAttribute(attribute);
        }

        private void AddPartAttribute03(PartAttribute attribute)
        {
            AddAttribute(attribute);
        }

        private void AddPartAttribute04(PartAttribute attribute)
        {
            AddAttribute(attribute);
        }

        private void AddPartAttribute05(PartAttribute attribute)
        {
            AddAttribute(attribute);
        }

        private void AddPartAttribute06(PartAttribute attribute)
        {
            AddAttribute(attribute);
        }

        private void AddPartAttribute07(PartAttribute attribute)
        {
            AddAttribute(attribute);
        }

        private void AddPartAttribute08(PartAttribute attribute)
        {
            AddAttribute(attribute);
        }

        private void AddPartAttribute09(PartAttribute attribute)
        {
            AddAttribute(attribute);
        }

        private void AddPartAttribute10(PartAttribute attribute)
        {
            AddAttribute(attribute);
        }

        private void AddPartAttribute11(PartAttribute attribute)
        {
            AddAttribute(attribute);
        }

        private void AddPartAttribute12(PartAttribute attribute)
        {
            AddAttribute(attribute);
        }

        private void AddPartAttribute13(PartAttribute attribute)
        {
            AddAttribute(attribute);
        }

        private void AddPipeNetworkElement(PipeNetworkPart part)
        {
            PipeNetworkElements.Add(part);
        }

        private sealed class ExpanderStateCollector
        {
            /// <summary>
            /// This list is public and not initialized here, so it must be assigned before
            /// AddExpanderState is called, or the Add call throws NullReferenceException.
            /// </summary>
            public List<PropertyGroupExpanderState> propertyGroupExpanderState;

            internal void AddExpanderState(PropertyItem propertyItem)
            {
                // Each call appends one entry, so calling it for several items of the same group
                // records that group several times.
                propertyGroupExpanderState.Add(new PropertyGroupExpanderState {Name = propertyItem.Group.ToString(), IsExpanded = propertyItem.Group.IsExpanded.Value});
            }
        }
    }
}
