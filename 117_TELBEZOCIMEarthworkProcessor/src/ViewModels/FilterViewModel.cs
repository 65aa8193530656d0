/*
 * Drives the region filter dialog, where Settings holds an include pattern and an exclude pattern
 * per filter field and four commands edit them. The select commands open a detail dialog seeded
 * with the current pattern and store the edited text. The expand commands fetch filter criteria
 * from the region info data provider and add that field's value to a pattern. Fields are mapped to
 * FilterProperty objects by reflection, matching a name to a property on Settings. LoadRegion then
 * uses those settings to collect closed regions from the active drawing into Regions and records
 * in IsOpen whether every created region was closed.
 */
using Autodesk.Civil.Settings;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    /// <summary>
    /// Class for filter view model.
    /// </summary>
    ///
    internal partial class FilterViewModel : CivilViewModelBase
    {
        #region Member Variables

        private readonly RegionInfoDataProvider _regionInfoDataProvider;

        private Window _owner;

        private ObservableCollection<string> _allSites;

        private readonly FilterSettings _filterSettings;

        private List<Region> _regions;

        private bool _isOpen;

        private ICommand _selectToIncludeCommand;
        private ICommand _selectToExcludeCommand;
        private ICommand _expandToIncludeCommand;
        private ICommand _expandToExcludeCommand;

        #endregion Member Variables

        #region Methods

        /// <summary>
        /// The parameter's string form must name a FilterSettings property that holds a
        /// FilterProperty, because reflection reads it and a missing name or a different type makes
        /// the following lines throw. The detail dialog starts from the current include pattern.
        /// The property is updated only when the dialog returns true, so cancelling keeps the old
        /// pattern.
        /// </summary>
        private void SelectFieldToIncludeFilter(object parameter)
        {
            var propertyName = parameter.ToString();
            var filter = Settings.GetType().GetProperty(propertyName).GetValue(Settings) as FilterSettings.FilterProperty;
            if (FilterDetailWindow.ShowFilterDetailDialog(new FilterDetailViewModel(filter.Include, Owner), out var filterText))
            {
                filter.Include = filterText;
            }
        }

        /// <summary>
        /// Follows the include case, but it edits and writes back the exclude pattern.
        /// </summary>
        private void SelectFieldToExcludeFilter(object parameter)
        {
            var propertyName = parameter.ToString();
            var filter = Settings.GetType().GetProperty(propertyName).GetValue(Settings) as FilterSettings.FilterProperty;
            if (FilterDetailWindow.ShowFilterDetailDialog(new FilterDetailViewModel(filter.Exclude, Owner), out var filterText))
            {
                filter.Exclude = filterText;
            }
        }

        /// <summary>
        /// The parameter must be a boxed FilterFields value. Its member name is used to read both
        /// the matching FilterProperty from Settings and the matching string property from the
        /// criteria object returned by the data provider, so both types need a property with that
        /// name. When no criteria are returned, nothing changes.
        /// </summary>
        private void ExpandFieldFilterToInclude(object parameter)
        {
            var field = (FilterFields)parameter;
            var fc = _regionInfoDataProvider.GetFilterCriteria(field);
            if (fc == null)
            {
                return;
            }
            var properties = Settings.GetType().GetProperty(field.ToString()).GetValue(Settings) as FilterSettings.FilterProperty;
            var value = fc.GetType().GetProperty(field.ToString()).GetValue(fc) as string;
            // An empty or whitespace pattern is replaced outright. Otherwise the value is appended
            // after a comma unless MatchPatterns reports a match between the existing pattern and
            // the value. For example, Include "Site A" and value "Site B" with no match gives
            // "Site A,Site B".
            if (string.IsNullOrWhiteSpace(properties.Include))
            {
                properties.Include = value;
            }
            else
            {
                if (!FilterSettings.FilterProperty.MatchPatterns(properties.Include, value))
                {
                    properties.Include = properties.Include + "," + value;
                }
            }
        }

        /// <summary>
        /// Mirrors the include case, acting on the exclude pattern instead.
        /// </summary>
        private void ExpandFieldFilterToExclude(object parameter)
        {
            var field = (FilterFields)parameter;
            var fc = _regionInfoDataProvider.GetFilterCriteria(field);
            if (fc == null)
            {
                return;
            }
            var properties = Settings.GetType().GetProperty(field.ToString()).GetValue(Settings) as FilterSettings.FilterProperty;
            var value = fc.GetType().GetProperty(field.ToString()).GetValue(fc) as string;
            if (string.IsNullOrWhiteSpace(properties.Exclude))
            {
                properties.Exclude = value;
            }
            else
            {
                if (!FilterSettings.FilterProperty.MatchPatterns(properties.Exclude, value))
                {
                    properties.Exclude = properties.Exclude + "," + value;
                }
            }
                
        }

        /// <summary>
        /// Reads the region ids selected by Settings from the active document's database inside a
        /// transaction and builds a Region for each one; ids for which Region.Create returns null
        /// are skipped.
        /// </summary>
        internal void LoadRegion()
        {
            // IsOpen starts true and is cleared as soon as one created region is not closed, and
            // open regions are left out of the list. When GetRegionIds returns null, Regions keeps
            // its previous value and IsOpen stays true.
            IsOpen = true;
            var database = EarthworkProcessor.GetActiveDocument().Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var ids = EarthworkProcessor.GetRegionIds(database, transaction, Settings);
                if (ids != null)
                {
                    List<Region> regions = new List<Region>();
                    foreach (var id in ids)
                    {
                        Region region = Region.Create(transaction, id);
                        if (region != null)
                        {
                            if (region.IsClosed)
                            {
                                regions.Add(region);
                            }
                            else
                            {
                                IsOpen = false;
                            }
                        }
                    }
                    // Regions is replaced as a whole, possibly with an empty list, and no change
                    // notification is raised for it.
                    Regions = regions;
                }
            }
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Get or set owner.
        /// </summary>
        /// <value>
        /// Holds owner <seealso cref="System.Windows.Window"/> value.
        /// </value>
        /// <returns>
        /// Owner <seealso cref="System.Windows.Window"/> value.
        /// </returns>
        public Window Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        /// <summary>
        /// Get or set all sites.
        /// </summary>
        /// <value>
        /// Holds all sites <seealso cref="ObservableCollection{}"/> value.
        /// </value>
        /// <returns>
        /// All sites <seealso cref="ObservableCollection{}"/> value.
        /// </returns>
        public ObservableCollection<string> AllSites
        {
            get { return _allSites; }
            set
            {
                _allSites = value;
                RaisePropertyChanged(nameof(AllSites));
            }
        }

        /// <summary>
        /// Get or set settings.
        /// </summary>
        /// <value>
        /// Holds settings <seealso cref="FilterSettings"/> value.
        /// </value>
        /// <returns>
        /// Settings <seealso cref="FilterSettings"/> value.
        /// </returns>
        public FilterSettings Settings
        {
            get { return _filterSettings; }
        }

        /// <summary>
        /// Gets or sets the regions.
        /// </summary>
        /// <value>
        /// The regions.
        /// </value>
        public List<Region> Regions
        {
            get { return _regions; }
            private set { _regions = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is open.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is open; otherwise, <c>false</c>.
        /// </value>
        public bool IsOpen
        {
            get { return _isOpen; }
            private set { _isOpen = value; }
        }

        /// <summary>
        /// The four commands are exposed read-only to bindings and can be assigned only from inside
        /// this class.
        /// </summary>
        public ICommand SelectToIncludeCommand
        {
            get { return _selectToIncludeCommand; }
            private set { _selectToIncludeCommand = value; }
        }

        public ICommand SelectToExcludeCommand
        {
            get { return _selectToExcludeCommand; }
            private set { _selectToExcludeCommand = value; }
        }

        public ICommand ExpandToIncludeCommand
        {
            get { return _expandToIncludeCommand; }
            private set { _expandToIncludeCommand = value; }
        }

        public ICommand ExpandToExcludeCommand
        {
            get { return _expandToExcludeCommand; }
            private set { _expandToExcludeCommand = value; }
        }

        #endregion Properties
    }
}
