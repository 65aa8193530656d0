using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    /// <summary>
    /// The filter view model's construction and the members its callers use (written from those callers): the
    /// regions the filter settings select in the drawing.
    /// </summary>
    internal partial class FilterViewModel
    {
        internal FilterViewModel(FilterSettings settings) : base(Commands.GetAddIn(), "Filter")
        {
            _filterSettings = settings;
            _regionInfoDataProvider = new RegionInfoDataProvider();
            Regions = new List<Region>();
            AllSites = new ObservableCollection<string>();
            SelectToIncludeCommand = new AddInRelayCommand(SelectFieldToIncludeFilter, null, this);
            SelectToExcludeCommand = new AddInRelayCommand(SelectFieldToExcludeFilter, null, this);
            ExpandToIncludeCommand = new AddInRelayCommand(ExpandFieldFilterToInclude, null, this);
            ExpandToExcludeCommand = new AddInRelayCommand(ExpandFieldFilterToExclude, null, this);
        }

        /// <summary>Selects the drawing's regions by the filter settings.</summary>
        internal void ApplyFilters() => LoadRegion();

        /// <summary>Selects them again with the settings as the dialog leaves them.</summary>
        internal void ResetPartialFilters() => LoadRegion();

        internal List<Region> GetFilteredRegions() => Regions;

        internal List<Region> GetRegions() => Regions;

        /// <summary>A filter selects by layer, description or name: at least one of those is set.</summary>
        internal bool IsValid() =>
            new[] { Settings.Layer, Settings.LayerDesc, Settings.ObjectName }
                .Any(p => !string.IsNullOrWhiteSpace(p.Include) || !string.IsNullOrWhiteSpace(p.Exclude));

        /// <summary>Every region the filter selected is a closed outline.</summary>
        internal bool ValidateSelections() => IsOpen;

        internal void SetIFilterControl(Window window) => Owner = window;
    }
}
