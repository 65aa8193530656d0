/*
 * Backs the object type filter dialog: it exposes an ObjectTypeFilter for editing along with
 * sorted point group and site names. UpdateDisplayStatus loads and sorts the name lists and tells
 * bindings to read them again. UpdateObjectTypeFilter then copies the edited settings from the
 * bound filter into a filter object supplied by the caller.
 */
using TELBEZO.C3D.Shared.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TELBEZO.CIM.DataWizard
{
    internal class ViewModelObjectTypeFilters : CivilViewModelBase
    {
        ObjectTypeFilter _objectTypeFilter;
        private List<string> _pointGroups;
        private List<string> _sites;

        /// <summary>
        /// Sorts with the default string comparer, so ["Site B", "Site A"] is stored as ["Site A",
        /// "Site B"].
        /// </summary>
        internal void UpdateDisplayStatus(List<string> pointGroups, List<string> sites)
        {
            this._pointGroups = pointGroups.OrderBy(s => s).ToList();
            this._sites = sites.OrderBy(s => s).ToList();
            // Raised for PointGroups and Sites by name, so both are read again.
            RaisePropertyChanged(nameof(PointGroups));
            RaisePropertyChanged(nameof(Sites));
        }

        /// <summary>
        /// Copies 24 settings, the nine Exclude, nine Include and five Unique values plus
        /// DisplayStatus, from the bound filter into the given one; the bound filter itself is not
        /// changed.
        /// </summary>
        internal void UpdateObjectTypeFilter(ObjectTypeFilter objectTypeFilter)
        {
            objectTypeFilter.ExcludeFullDescription = _objectTypeFilter.ExcludeFullDescription;
            objectTypeFilter.ExcludeHatchPatternName = _objectTypeFilter.ExcludeHatchPatternName;
            objectTypeFilter.ExcludeLayerName = _objectTypeFilter.ExcludeLayerName;
            objectTypeFilter.ExcludeLayerDescription = _objectTypeFilter.ExcludeLayerDescription;
            objectTypeFilter.ExcludeName = _objectTypeFilter.ExcludeName;
            objectTypeFilter.ExcludeStyleName = _objectTypeFilter.ExcludeStyleName;
            objectTypeFilter.ExcludePointGroupName = _objectTypeFilter.ExcludePointGroupName;
            objectTypeFilter.ExcludeRawDescription = _objectTypeFilter.ExcludeRawDescription;
            objectTypeFilter.ExcludeSiteName = _objectTypeFilter.ExcludeSiteName;
            objectTypeFilter.IncludeFullDescription = _objectTypeFilter.IncludeFullDescription;
            objectTypeFilter.IncludeHatchPatternName = _objectTypeFilter.IncludeHatchPatternName;
            objectTypeFilter.IncludeLayerName = _objectTypeFilter.IncludeLayerName;
            objectTypeFilter.IncludeLayerDescription = _objectTypeFilter.IncludeLayerDescription;
            objectTypeFilter.IncludeName = _objectTypeFilter.IncludeName;
            objectTypeFilter.IncludeStyleName = _objectTypeFilter.IncludeStyleName;
            objectTypeFilter.IncludePointGroupName = _objectTypeFilter.IncludePointGroupName;
            objectTypeFilter.IncludeRawDescription = _objectTypeFilter.IncludeRawDescription;
            objectTypeFilter.IncludeSiteName = _objectTypeFilter.IncludeSiteName;
            objectTypeFilter.UniqueRawDescription = _objectTypeFilter.UniqueRawDescription;
            objectTypeFilter.UniqueFullDescription = _objectTypeFilter.UniqueFullDescription;
            objectTypeFilter.UniqueName = _objectTypeFilter.UniqueName;
            objectTypeFilter.UniqueStyleName = _objectTypeFilter.UniqueStyleName;
            objectTypeFilter.UniqueHatchPatternName = _objectTypeFilter.UniqueHatchPatternName;
            objectTypeFilter.DisplayStatus = _objectTypeFilter.DisplayStatus;
        }

        public ObjectTypeFilter ObjectTypeFilter
        {
            get => _objectTypeFilter;
            set
            {
                _objectTypeFilter = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Each read builds a new collection from the sorted list, so changes made to a returned
        /// collection are not kept in the view model.
        /// </summary>
        public ObservableCollection<string> PointGroups => new ObservableCollection<string>(_pointGroups);

        public ObservableCollection<string> Sites => new ObservableCollection<string>(_sites);
    }
}
