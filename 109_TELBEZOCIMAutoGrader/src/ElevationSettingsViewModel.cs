/*
 * Holds the elevation settings a view binds to. Setting the chosen elevation source or site stores
 * the value and raises a change notification. The source options are rebuilt from the enum's
 * values and descriptions on every read and filtered by the private method selection. The site
 * list is built from the grader's unique site names, sorted, with two fixed entries placed first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.AutoGrader.Enums;

namespace TELBEZO.CIM.AutoGrader
{
    class ElevationSettingsViewModel : CivilViewModelBase
    {
        private CalculateElevationFromEnum _selectedCalculateElevationFrom;
        public CalculateElevationFromEnum SelectedCalculateElevationFrom
        {
            get { return _selectedCalculateElevationFrom; }
            set
            {
                _selectedCalculateElevationFrom = value;
                RaisePropertyChanged(nameof(SelectedCalculateElevationFrom));
            }
        }

        private string _selectedElevationSite;
        public string SelectedElevationSite
        {
            get { return _selectedElevationSite; }
            set
            {
                _selectedElevationSite = value;
                RaisePropertyChanged(nameof(SelectedElevationSite));
            }
        }

        private MethodSelectionEnum SelectedMethod { get; set; }
        
        public IEnumerable<ValueDescription> CalculateElevationOptions
        {
            get
            {
                var sources = EnumHelper.GetAllValuesAndDescriptions(typeof(CalculateElevationFromEnum));

                // With the ByName method, an option is dropped only when its description exactly
                // equals "Front of slope"; other methods keep every enum value.
                if (SelectedMethod == MethodSelectionEnum.ByName)
                {
                    var names = new List<string> { "Front of slope" };
                    sources         = sources.Where(m => !names.Contains(m.Description)).ToList();
                }

                // Each read creates a new collection and replaces the stored one, so bound views
                // always get options that match the current method.
                _calculateElevationOptions = new ObservableCollection<ValueDescription>(sources);

                return _calculateElevationOptions;
            }
        }

        private ObservableCollection<ValueDescription> _calculateElevationOptions;

        private ObservableCollection<string> _sites;
        public ObservableCollection<string> Sites
        {
            get { return _sites; }
            set
            {
                _sites = value;
                RaisePropertyChanged(nameof(Sites));
            }
        }

        private void CreateSites()
        {
            var names =  AutoGrader.UniqueSites;
            names.Sort();
            // Both entries go in at index 0, so the second insert comes first: sorted names [A, B]
            // become [All, Invalid, A, B] in terms of the two constants.
            names.Insert(0, Constants.InvalidSiteNames);
            names.Insert(0, Constants.AllSiteNames);
           
            Sites = new ObservableCollection<string>(names);

        }
    }
}
