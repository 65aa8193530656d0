/*
 * Exposes station option settings, which raise a change notification when replaced, and a filter
 * view model that only this class can assign, for a view to bind to.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.C3D.Shared.ViewModels.Windows;

namespace TELBEZO.CIM.AutoGrader
{
    class FeatureLineIntersectionViewModel : CivilViewModelBase
    {
        private StationOptionSettingsWrapper _stationOptionSettings;
        public StationOptionSettingsWrapper StationOptionSettings
        {
            get { return _stationOptionSettings; }
            set
            {
                _stationOptionSettings = value;
                RaisePropertyChanged(nameof(StationOptionSettings));
            }
        }

        public FilterViewModel FilterView { get; private set; }
    }
}
