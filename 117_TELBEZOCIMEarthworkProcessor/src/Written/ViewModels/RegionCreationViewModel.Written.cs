using System;
using System.Collections.Generic;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    /// <summary>
    /// The region creation view model's construction and close action (written from its callers).
    /// </summary>
    internal partial class RegionCreationViewModel
    {
        internal RegionCreationViewModel(System.Windows.Window owner) : base(Commands.GetAddIn())
        {
            Owner = owner;
            RegionCreationSettings = UserSettings.Current.EarthworkProcessorSettings.RegionCreationSettings;
            FilterViewModel = new FilterViewModel(RegionCreationSettings.FilterSettings ?? new FilterSettings()) { Owner = owner };
            SelectedRegions = new List<Region>();
            OKCommand = new LicensedAddInRelayCommand(OKCommandExecute, this, OKCommandCanExecute, this, "creating the offset regions");
            SelectInDrawingCommand = new LicensedAddInRelayCommand(SelectInDrawingCommandExecute, this, null, this, "selecting regions in the drawing");
            ByFilterSelectionCommand = new LicensedAddInRelayCommand(ByFilterSelection, this, null, this, "selecting regions by filter");
            ShowSelectedCommand = new LicensedAddInRelayCommand(ShowSelected, this, CanShowSelected, this, "showing the selected regions");
            DialogResultFunctionHandle = () => CloseAction?.Invoke();
        }

        /// <summary>Closes the window the view model belongs to.</summary>
        public Action CloseAction { get; set; }
    }
}
