/*
 * Backs the Elevation Settings dialog, holding the chosen elevation source and site and raising
 * change notifications when either is set. The constructor stores the initial choices and the
 * grading method, then fills the site list once. The list of elevation sources is rebuilt from the
 * enum on every read and narrowed when the method is Swale.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Wpf.Shared.Handles;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// ViewModel for the Elevation Settings form
    /// </summary>
    internal class ElevationSettingsViewModel : CivilViewModelBase
    {
        private CalculateElevationFromEnum _selectedCalculateElevationFrom;
        private string _selectedElevationSite;
        private ObservableCollection<ValueDescription> _calculateElevationOptions;
        private ObservableCollection<string> _sites;

        public ElevationSettingsViewModel(CalculateElevationFromEnum selectedCalculateElevationFrom, string selectedElevationSite, MethodSelectionEnum selectedMethod) : base(Commands.CivilAddIn, "Elevation Settings", new Win32WinFormWrapper(MainWindow.Instance))
        {
            SelectedCalculateElevationFrom = selectedCalculateElevationFrom;
            SelectedElevationSite = selectedElevationSite;
            // SelectedMethod is private and raises no notification; it is read only by
            // CalculateElevationOptions when that getter runs.
            SelectedMethod = selectedMethod;
            LoadSites();
        }

        public CalculateElevationFromEnum SelectedCalculateElevationFrom
        {
            get { return _selectedCalculateElevationFrom; }
            set
            {
                _selectedCalculateElevationFrom = value;
                RaisePropertyChanged(nameof(SelectedCalculateElevationFrom));
            }
        }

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

        /// <summary>
        /// Calculate Elevation From options, filtered by the selected method
        /// </summary>
        public IEnumerable<ValueDescription> CalculateElevationOptions
        {
            get
            {
                // Each read starts again from every enum value and replaces
                // _calculateElevationOptions, so a binding gets a new collection each time.
                IEnumerable<ValueDescription> options = EnumHelper.GetAllValuesAndDescriptions(typeof(CalculateElevationFromEnum));
                if (SelectedMethod == MethodSelectionEnum.Swale)
                {
                    var namesToExclude = new List<string>()
                    {
                        "Mean point of adjacent feature lines"
                    };
                    // The match is an exact comparison on the description text, so this option is
                    // dropped only if its description equals this string.
                    options = options.Where(m => !namesToExclude.Contains(m.Description)).ToList();
                }

                _calculateElevationOptions = new ObservableCollection<ValueDescription>(options);
                return _calculateElevationOptions;
            }
        }

        public ObservableCollection<string> Sites
        {
            get { return _sites; }
            set
            {
                _sites = value;
                RaisePropertyChanged(nameof(Sites));
            }
        }

        private void LoadSites()
        {
            var sites = AutoGrader.GetAllSitesAsStringList();
            sites.Sort();
            sites.Insert(0, "<none>");
            sites.Insert(0, "All sites");
            Sites = new ObservableCollection<string>(sites);
        }
    }
}
