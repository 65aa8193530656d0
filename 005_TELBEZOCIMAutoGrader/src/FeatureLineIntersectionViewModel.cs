/*
 * Holds the station option settings edited in the Feature Line Intersection dialog and builds a
 * filter view model from their filter settings, limited to FeatureLine objects.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.C3D.Shared.ViewModels.Windows;
using TELBEZO.Wpf.Shared.Handles;
using System;
using System.Collections.Generic;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;

namespace TELBEZO.CIM.AutoGrader
{
    internal class FeatureLineIntersectionViewModel : CivilViewModelBase
    {
        private StationOptionSettingsWrapper _stationOptionSettings;

        public FeatureLineIntersectionViewModel(StationOptionSettingsWrapper model) : base(Commands.CivilAddIn, "Feature Line Intersection", new Win32WinFormWrapper(MainWindow.Instance))
        {
            StationOptionSettings = model;
            // StationOptionSettings must already be assigned here, because its FilterSettings
            // wrapper is converted into the model type that FilterViewModel expects.
            FilterSettings filterSettings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(StationOptionSettings.FilterSettings);
            FilterViewModel = new FilterViewModel(Commands.CivilAddIn, filterSettings, new List<Type>() { typeof(FeatureLine) }, false, false, false, false);
        }

        public StationOptionSettingsWrapper StationOptionSettings
        {
            get { return _stationOptionSettings; }
            set
            {
                _stationOptionSettings = value;
                RaisePropertyChanged(nameof(StationOptionSettings));
            }
        }


        public FilterViewModel FilterViewModel { get; private set; }

        /// <summary>
        /// Returns the same instance as FilterViewModel, so either property name can be bound to
        /// the same filter state.
        /// </summary>
        public FilterViewModel FilterControlViewModel => FilterViewModel;
    }
}
