/*
 * Holds the display formatting choices for one selected data column: the chosen volume, area and
 * distance unit strings, the available precision settings, and flags for showing units and sign.
 * Each unit setter writes its value straight into the selected column's numeric formatting, so a
 * column must be selected first. The column holds whichever unit was set last. Changes to the
 * column, the precision list and the unit strings raise property-changed notifications for bound
 * controls.
 */
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Windows;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    /// <summary>
    /// Class for field formatting view model.
    /// </summary>
    ///
    internal partial class FieldFormattingViewModel : CivilViewModelBase
    {
        private DataColumn _selectedDataColumn;

        /// <summary>
        /// Replacing the column does not re-apply the stored unit strings to the new column; it
        /// only notifies bindings.
        /// </summary>
        public DataColumn SelectedDataColumn
        {
            get { return _selectedDataColumn; }
            set
            {
                _selectedDataColumn = value;
                RaisePropertyChanged(nameof(SelectedDataColumn));
            }
        }

        /// <summary>
        /// Resolved once, when the type is initialized, from the current culture's name, so a later
        /// change of the thread culture does not alter it; GetCultureInfo returns a cached
        /// read-only instance.
        /// </summary>
        private static readonly CultureInfo NumberCulture =
            CultureInfo.GetCultureInfo(CultureInfo.CurrentCulture.Name);

        private List<PrecisionSettings> _precisionSettings;

        public List<PrecisionSettings> PrecisionSettings
        {
            get { return _precisionSettings; }
            set
            {
                _precisionSettings = value;
                RaisePropertyChanged(nameof(PrecisionSettings));
            }
        }

        private string _volumeUnit;

        public string VolumeUnit
        {
            get { return _volumeUnit; }
            set
            {
                _volumeUnit = value;
                // Throws if SelectedDataColumn is still null. The area and distance setters write
                // to the same Unit property, so for a given column only the last of the three unit
                // setters called takes effect.
                SelectedDataColumn.NumericFieldFormattings.Unit = value;
                RaisePropertyChanged(nameof(VolumeUnit));
            }
        }

        private string _areaUnit;

        public string AreaUnit
        {
            get { return _areaUnit; }
            set
            {
                _areaUnit = value;
                SelectedDataColumn.NumericFieldFormattings.Unit = value;
                RaisePropertyChanged(nameof(AreaUnit));
            }
        }

        private string _distanceUnit;

        public string DistanceUnit
        {
            get { return _distanceUnit; }
            set
            {
                _distanceUnit = value;
                SelectedDataColumn.NumericFieldFormattings.Unit = value;
                RaisePropertyChanged(nameof(DistanceUnit));
            }
        }

        private bool _isDisplayVolumeUnit;

        /// <summary>
        /// Stores the flag without raising a change notification, so a bound control does not
        /// refresh when this value is changed in code.
        /// </summary>
        public bool IsDisplayVolumeUnit
        {
            get { return _isDisplayVolumeUnit; }
            set
            {
                _isDisplayVolumeUnit = value;
            }
        }

        private bool _isDisplayAreaUnit;

        public bool IsDisplayAreaUnit
        {
            get { return _isDisplayAreaUnit; }
            set
            {
                _isDisplayAreaUnit = value;
            }
        }

        private bool _isDisplayDistanceUnit;

        public bool IsDisplayDistanceUnit
        {
            get { return _isDisplayDistanceUnit; }
            set
            {
                _isDisplayDistanceUnit = value;
            }
        }

        private bool _isDisplaySign;

        public bool IsDisplaySign
        {
            get { return _isDisplaySign; }
            set
            {
                _isDisplaySign = value;
            }
        }

    }
}
