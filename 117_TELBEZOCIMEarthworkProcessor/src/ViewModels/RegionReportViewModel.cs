/*
 * Holds the data a region report dialog binds to: the list of report rows, the row the user has
 * selected and an optional label. Each settable property stores its value and then raises a change
 * notification.
 */
using System.Collections.Generic;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.EarthworkProcessor.Models;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    internal partial class RegionReportViewModel : CivilViewModelBase
    {
        #region Properties

        private string _labelText;
        private List<RegionReport> _regionsReports;
        private RegionReport _selectedRegionReport;

        public string LabelText
        {
            get => _labelText;
            set
            {
                _labelText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True only for a non-null, non-empty label, so the view can hide the label otherwise.
        /// </summary>
        public bool DisplayLabel => !string.IsNullOrEmpty(LabelText);

        public List<RegionReport> RegionsReports
        {
            get => _regionsReports;
            set
            {
                _regionsReports = value;
                RaisePropertyChanged();
            }
        }

        public RegionReport SelectedRegionReport
        {
            get => _selectedRegionReport;
            set
            {
                _selectedRegionReport = value;
                RaisePropertyChanged();
            }
        }
        #endregion
    }
}
